/* Stand-in for InternetGetConnectedState from Windows' wininet.dll (built as libwininet.so, mapped by a dllmap in 1W340.exe.config): connected when a network interface other than loopback is up. */
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *a;
    int up = 0;

    if (flags)
        *flags = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (a = list; a != 0; a = a->ifa_next)
        if ((a->ifa_flags & IFF_UP) && !(a->ifa_flags & IFF_LOOPBACK))
            up = 1;
    freeifaddrs(list);
    if (up && flags)
        *flags = INTERNET_CONNECTION_LAN;
    return up;
}

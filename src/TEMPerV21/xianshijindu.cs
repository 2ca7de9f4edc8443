/*
 * Declares a void delegate with no parameters in the TEMPerV21 namespace.
 */
namespace TEMPerV21
{
    public delegate void xianshijindu();
}

using System;
using System.Text.RegularExpressions;

namespace _1W340
{
    public class EvleNoHelp
    {
        public static string re = @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
        public bool validAtSym(string email)
        {
            if (email.Contains("@") && email.IndexOf('@') == email.LastIndexOf('@'))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool checkemial(string emial)
        {
            bool flag = Regex.IsMatch(emial, re);
            if (flag)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}

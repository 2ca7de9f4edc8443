/*
 * Checks e-mail address strings, either by counting @ signs or by matching the shared pattern re.
 */
using System;
using System.Text.RegularExpressions;

namespace _1W340
{
    public class EvleNoHelp
    {
        public static string re = @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
        /// <summary>
        /// True only when the string contains exactly one @: "a@b@c" fails because the first and
        /// last @ positions differ. A null email throws.
        /// </summary>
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
            if (Regex.IsMatch(emial, re))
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

/*
 * Declares a void delegate that takes an IP and lists of TantouModel keyed by string.
 */
using System.Collections.Generic;
using TcpTest.Model;


namespace TEMPerV21
{
    public delegate void mysendmail(string ip, Dictionary<string, List<TantouModel>> tantou);
}

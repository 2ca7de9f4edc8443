/*
 * Orders TantouModel probes ascending by Tantouname, delegating to that value's CompareTo.
 */
using System;
using System.Collections.Generic;
using TcpTest.Model;

namespace _1W340.ADL
{
    internal class ProtComper : IComparer<TantouModel>
    {
        public int Compare(TantouModel x, TantouModel y)
        {
            return x.Tantouname.CompareTo(y.Tantouname);
        }
    }

}

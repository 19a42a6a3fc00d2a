/*
 * Orders StockFormDetail entries by ascending ItemId, for use by sorting APIs that take an
 * IComparer.
 */
using System;
using System.Collections.Generic;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class StockFormDetailComparer : IComparer<StockFormDetail>
    {
        #region IComparer<StockFormDetail> 成员

        /// <summary>
        /// Implemented explicitly, so it can only be called through an
        /// IComparer&lt;StockFormDetail&gt; reference.
        /// </summary>
        int IComparer<StockFormDetail>.Compare(StockFormDetail x, StockFormDetail y)
        {
            return x.ItemId.CompareTo(y.ItemId);
        }

        #endregion
    }
}

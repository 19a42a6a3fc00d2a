/*
 * Holds one batch of product query results: the products in Data and a record count in Records,
 * which start as null and 0.
 */
using System.Collections.Generic;
using Evmenia.DranoNo.DataProviders.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    public class ProductListResult
    {
        public int Records { get { return records; } set { records = value; } }
        public List<Product> Data { get { return data; } set { data = value; } }

        private int records = 0;
        private List<Product> data = null;
    }
}

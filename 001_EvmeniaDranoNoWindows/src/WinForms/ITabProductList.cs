/*
 * Contract for a product list that accepts new and updated Product entries.
 */
using Evmenia.DranoNo.DataProviders.Entities;


namespace Evmenia.DranoNo.Windows.WinForms
{
    public interface ITabProductList
    {
        void AddNewProduct(Product product);
        void UpdateProduct(Product item);
    }
}

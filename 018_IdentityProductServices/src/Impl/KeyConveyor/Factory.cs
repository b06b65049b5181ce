using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;

namespace Identity.Product.Services.Impl.KeyConveyor
{
    internal static class Factory
    {
        /// <summary>
        /// The key conveyor of the product's account library; keys are checked against the
        /// product's version.
        /// </summary>
        public static IKeyConveyor GetKeyConveyor(ProductData product, UserProfile profile, IHttpClientFactory httpClientFactory)
        {
            KeyFilterer.ProductVersion = product.Version;
            return new LibraryKeyConveyor(product.Name, product.Version, product.Credentials, profile, httpClientFactory);
        }
    }
}

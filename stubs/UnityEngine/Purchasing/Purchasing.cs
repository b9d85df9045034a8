// Stand-in for Unity IAP (UnityEngine.Purchasing): the store initializes with the products given, and every purchase fails unpaid; only a test may make the next one pay.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly Dictionary<string, Product> Productos = new Dictionary<string, Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Productos[id] = new Product(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static bool pagarSiguiente;

        /// <summary>TEST ONLY: the next purchase is paid (ProcessPurchase) instead of failing. Nothing in the game or the ejemplo may call it.</summary>
        public static void PagarSiguienteCompraEnPrueba() { pagarSiguiente = true; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Unity IAP calls OnInitialized later, once the store answers, and hands it a real
            // extension provider. Here it runs inside Initialize and gets null.
            listener.OnInitialized(new Controlador(listener, builder.Productos), null);
        }

        class Controlador : IStoreController
        {
            readonly IStoreListener oyente;
            readonly Dictionary<string, Product> productos;
            public Controlador(IStoreListener oyente, Dictionary<string, Product> productos) { this.oyente = oyente; this.productos = productos; }

            public void InitiatePurchase(string productId)
            {
                Product producto;
                if (!productos.TryGetValue(productId, out producto))
                {
                    oyente.OnPurchaseFailed(new Product(new ProductDefinition(productId)), PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                if (pagarSiguiente)
                {
                    pagarSiguiente = false;
                    // Unity IAP delivers ProcessPurchase later, through the store. Here it runs
                    // inside InitiatePurchase, and what it returns is never read.
                    oyente.ProcessPurchase(new PurchaseEventArgs(producto));
                    return;
                }
                Debug.Log("Compra no pagada: " + productId);
                oyente.OnPurchaseFailed(producto, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}

// Stand-in for Unity IAP (UnityEngine.Purchasing). No billing service: Initialize hands the listener a store controller
// holding the products the ConfigurationBuilder was given, and every purchase is answered unpaid (OnPurchaseFailed)
// unless a test called StoreTestHooks.ApproveNextPurchase. Callbacks come on the player loop a frame later.
// Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIns;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined }

	/// <summary>
	/// Has no members in this stub, while Unity IAP names several failure reasons.
	/// </summary>
	public enum InitializationFailureReason { }

	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	public static class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule
	{
		StandardPurchasingModule() { }

		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	// Store-specific ids of a product: { "id", storeName } pairs.
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores)
				byStore[store] = id;
		}

		internal string For(string store, string fallback)
		{
			string id;
			return byStore.TryGetValue(store, out id) ? id : fallback;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return byStore.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		ConfigurationBuilder() { }

		/// <summary>
		/// The module argument is ignored here, while Unity IAP builds its configuration from it.
		/// </summary>
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// The stand-in plays the Google Play store.
			definitions.Add(new ProductDefinition(id, storeIDs == null ? id : storeIDs.For(GooglePlay.Name, id)));
			return this;
		}
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }

		internal ProductDefinition(string id, string storeSpecificId)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		/// <summary>
		/// Always true in this stub, while in Unity IAP it depends on the store having returned the
		/// product.
		/// </summary>
		public bool availableToPurchase { get { return true; } }

		internal Product(ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		readonly List<Product> all = new List<Product>();

		internal ProductCollection(IEnumerable<ProductDefinition> definitions)
		{
			foreach (ProductDefinition d in definitions)
				all.Add(new Product(d));
		}

		public Product WithID(string id)
		{
			return all.Find(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			ServiceLoop.Log("IAP: UnityPurchasing.Initialize with " + builder.definitions.Count + " products");
			StoreController controller = new StoreController(listener, new ProductCollection(builder.definitions));
			ServiceLoop.Post(() => listener.OnInitialized(controller, controller));
		}
	}

	/// <summary>
	/// Serves as both the controller and the extension provider, with no extensions, so
	/// store-specific IAP extensions are not available.
	/// </summary>
	internal class StoreController : IStoreController, IExtensionProvider
	{
		readonly IStoreListener listener;

		public ProductCollection products { get; private set; }

		public StoreController(IStoreListener listener, ProductCollection products)
		{
			this.listener = listener;
			this.products = products;
		}

		public void InitiatePurchase(Product product)
		{
			bool paid = StoreTestHooks.TakeApproval();
			ServiceLoop.Log("IAP: InitiatePurchase " + product.definition.id + (paid ? " (approved by a test)" : ", no payment"));
			ServiceLoop.Post(() =>
			{
				if (paid)
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			});
		}
	}
}

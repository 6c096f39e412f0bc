/*
 * Stand-in for Unity IAP. No store here: initialising answers on the next frame with a store that
 * holds the products the builder registered, and every purchase and restore is answered as unpaid
 * (the payment is declined). Nothing here ever grants a purchase.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public class ProductDefinition
	{
		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}

		public string id { get; private set; }
		public string storeSpecificId { get { return id; } }
		public ProductType type { get; private set; }
	}

	public class Product
	{
		public Product(ProductDefinition definition) { this.definition = definition; }

		public ProductDefinition definition { get; private set; }
		/// <summary>
		/// Always true in this stub. In Unity IAP this value comes from the store's product
		/// metadata, so a product the store cannot sell reads false.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

		public Product purchasedProduct { get; private set; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IPurchasingModule
	{
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		/// <summary>
		/// The modules passed in are ignored in this stub. Unity IAP uses them to pick the store
		/// that the builder configures.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			UnpaidStore store = new UnpaidStore(listener);
			store.products.all.AddRange(builder.products.Select(d => new Product(d)));
			Engine.NextFrame(() => listener.OnInitialized(store, store));
		}
	}

	/// <summary>The store of this machine: it declines every payment and restores nothing.</summary>
	internal class UnpaidStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;

		internal UnpaidStore(IStoreListener listener)
		{
			this.listener = listener;
			products = new ProductCollection();
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase(Product product)
		{
			Debug.Log("[store] purchase of " + product.definition.id + ": payment declined");
			Engine.NextFrame(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
		}

		public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

		public void RestoreTransactions(Action<bool> callback)
		{
			Debug.Log("[store] restore: nothing paid");
			Engine.NextFrame(() => callback(false));
		}
	}
}

using System;
using System.Collections.Generic;

namespace Zaltario.Fly.Server.Interface.Types
{
	/// <summary>
	/// Configuration data.
	/// </summary>
	[Serializable]
	public class ConfigurationData : ITcpSerializable
	{
		#region Properties

		/// <summary>
		/// Gets or sets the payment types.
		/// </summary>
		/// <value>The payment types.</value>
		public List<PaymentTypeConfiguration> PaymentTypes { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether prices are with tax.
		/// </summary>
		/// <value><c>true</c> if prices are with tax; otherwise, <c>false</c>.</value>
		public bool PricesAreWithTax{ get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether first calculate tax then the rest.
		/// </summary>
		/// <value><c>true</c> if first calculate tax then rest; otherwise, <c>false</c>.</value>
		public bool FirstCalculateTaxThenRest{ get; set; }

		/// <summary>
		/// Gets or sets the default pricelist identifier.
		/// </summary>
		/// <value>The default pricelist identifier.</value>
		public long DefaultPricelistId{ get; set; }

		/// <summary>
		/// Gets or sets the active pricelist identifier.
		/// </summary>
		/// <value>The active pricelist identifier.</value>
		public long ActivePricelistId{ get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the service charge is active.
		/// </summary>
		/// <value><c>true</c> if service charge active; otherwise, <c>false</c>.</value>
		public bool ServiceChargeActive{ get; set; }

		/// <summary>
		/// Gets or sets the service charge percent.
		/// </summary>
		/// <value>The service charge percent.</value>
		public double ServiceChargePercent{ get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the roundoff is active.
		/// </summary>
		/// <value><c>true</c> if roundoff active; otherwise, <c>false</c>.</value>
		public bool RoundoffActive{ get; set; }

		/// <summary>
		/// Gets or sets the roundoff rule.
		/// </summary>
		/// <value>The roundoff rule.</value>
		public double RoundoffRule{ get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether roundoff rolls up to the upper value.
		/// </summary>
		/// <value><c>true</c> if roundoff to upper value; otherwise, <c>false</c>.</value>
		public bool RoundoffToUpperValue{ get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the item price is possible to change on entry.
		/// </summary>
		/// <value><c>true</c> if canChange price on entry; otherwise, <c>false</c>.</value>
		public bool CanChangePriceOnEntry{ get; set;}

		/// <summary>
		/// Gets or sets a value indicating whether the discount is calculated on price or the price is calculated on the discount value.
		/// </summary>
		/// <value><c>true</c> if discount IS calculated on price; otherwise, <c>false</c>.</value>
		public bool DiscountIsCalculatedOnPrice { get; set; }

		/// <summary>
		/// Gets or sets the region identifier.
		/// </summary>
		/// <value>The region identifier.</value>
		public long RegionId {	get; set; }

		/// <summary>
		/// Gets or sets the currency decimals.
		/// </summary>
		/// <value>The currency decimals.</value>
		public short CurrencyDecimals { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether modifiers change price.
		/// </summary>
		/// <value><c>true</c> if modiifers change price; otherwise, <c>false</c>.</value>
		public bool ModifiersChangePrice { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether modifier is sold as item.
		/// </summary>
		/// <value><c>true</c> if modifier is sold as item; otherwise, <c>false</c>.</value>
		public bool ModifierIsSoldAsItem { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ConfigurationData"/> allows one hundreth percent discount.
		/// </summary>
		/// <value><c>true</c> if allow one hundreth percent discount; otherwise, <c>false</c>.</value>
		public bool AllowOneHundrethPercentDiscount { get; set; }

		/// <summary>
		/// Gets or sets the iOS table number of guests config.
		/// </summary>
		/// <value>The iOS table number of guests config.</value>
		public NumberOfGuestsConfig TableOrderNOGConfig { get; set; }

		/// <summary>
		/// Gets or sets the iOS quick order number of guests config.
		/// </summary>
		/// <value>The iOS quick order number of guests config.</value>
		public NumberOfGuestsConfig QuickOrderNOGConfig { get; set; }

		/// <summary>
		/// Gets or sets the iOS free folio number of guests config.
		/// </summary>
		/// <value>The iOS free folio number of guests config.</value>
		public NumberOfGuestsConfig FreeFolioNOGConfig { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this iOS allows quick gang.
		/// </summary>
		/// <value><c>true</c> if iOS allow quick gang; otherwise, <c>false</c>.</value>
		public bool AllowQuickGang { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether hold and fire is enabled.
		/// </summary>
		/// <value><c>true</c> if hold and fire is enabled; otherwise, <c>false</c>.</value>
		public bool IsHoldAndFireEnabled { get; set; }

		/// <summary>
		/// Gets and sets always to show modifiers selection on the item selection screen.
		/// </summary>
		/// <value><c>true</c> if always show modifiers selection; otherwise, <c>false</c>.</value>
		public bool AlwaysShowModifiersSelection { get; set;}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ConfigurationData"/> is fiscal.
		/// </summary>
		/// <value><c>true</c> if fiscal; otherwise, <c>false</c>.</value>
		public bool Fiscal { get; set; }

		/// <summary>
		/// Gets and sets whether to allow takeaway or not.
		/// </summary>
		/// <value>True to allow takeaway, false otherwise.</value>
		public bool AllowTakeaway { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationData"/> class.
		/// </summary>
		public ConfigurationData ()
		{
			// The defaults keep the lists and configs non-null for local use, but Deserialize
			// replaces them with whatever was sent, null included.
			PaymentTypes = new List<PaymentTypeConfiguration> ();
			TableOrderNOGConfig = new NumberOfGuestsConfig ();
			QuickOrderNOGConfig = new NumberOfGuestsConfig ();
			FreeFolioNOGConfig = new NumberOfGuestsConfig ();
		}

		#endregion

		#region ITcpSerializable implementation

		/// <summary>
		/// Serialize the specified writer.
		/// </summary>
		/// <param name="writer">Writer.</param>
		public void Serialize (NetworkWriter writer)
		{
			// The wire order is not the declaration order; for example RegionId and
			// CurrencyDecimals come after Fiscal. Deserialize must keep exactly this sequence.
			writer.Write (PaymentTypes);
			writer.Write (PricesAreWithTax);
			writer.Write (FirstCalculateTaxThenRest);
			writer.Write (DefaultPricelistId);
			writer.Write (ActivePricelistId);
			writer.Write (ServiceChargeActive);
			writer.Write (ServiceChargePercent);
			writer.Write (RoundoffActive);
			writer.Write (RoundoffRule);
			writer.Write (RoundoffToUpperValue);
			writer.Write (CanChangePriceOnEntry);
			// Each config is sent with a presence flag, so a null here reads back as null and not
			// as the default instance.
			writer.Write (TableOrderNOGConfig);
			writer.Write (QuickOrderNOGConfig);
			writer.Write (FreeFolioNOGConfig);
			writer.Write (ModifiersChangePrice);
			writer.Write (ModifierIsSoldAsItem);
			writer.Write (AllowOneHundrethPercentDiscount);
			writer.Write (AllowQuickGang);
			writer.Write (Fiscal);
			writer.Write (RegionId);
			// CurrencyDecimals is a short, so it takes 2 bytes on the wire.
			writer.Write (CurrencyDecimals);
			writer.Write (DiscountIsCalculatedOnPrice);

			// New fields were added at the end of the layout; older peers that stop reading
			// earlier are held off by the version check.
			writer.Write (IsHoldAndFireEnabled);
			writer.Write (AlwaysShowModifiersSelection);
			writer.Write (AllowTakeaway);
		}

		/// <summary>
		/// Deserialize the specified reader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public void Deserialize (NetworkReader reader)
		{
			// Reads must mirror Serialize one to one; one missed or reordered field shifts every
			// field after it.
			PaymentTypes = reader.ReadList<PaymentTypeConfiguration> ();
			PricesAreWithTax = reader.ReadBoolean ();
			FirstCalculateTaxThenRest = reader.ReadBoolean ();
			DefaultPricelistId = reader.ReadLong ();
			ActivePricelistId = reader.ReadLong ();
			ServiceChargeActive = reader.ReadBoolean ();
			ServiceChargePercent = reader.ReadDouble ();
			RoundoffActive = reader.ReadBoolean ();
			RoundoffRule = reader.ReadDouble ();
			RoundoffToUpperValue = reader.ReadBoolean ();
			CanChangePriceOnEntry = reader.ReadBoolean ();
			// This can return null when the sender wrote null, which overwrites the instance made
			// in the constructor.
			TableOrderNOGConfig = reader.ReadObject<NumberOfGuestsConfig> ();
			QuickOrderNOGConfig = reader.ReadObject<NumberOfGuestsConfig> ();
			FreeFolioNOGConfig = reader.ReadObject<NumberOfGuestsConfig> ();
			ModifiersChangePrice = reader.ReadBoolean ();
			ModifierIsSoldAsItem = reader.ReadBoolean ();
			AllowOneHundrethPercentDiscount = reader.ReadBoolean ();
			AllowQuickGang = reader.ReadBoolean ();
			Fiscal = reader.ReadBoolean ();
			RegionId = reader.ReadLong ();
			CurrencyDecimals = reader.ReadShort ();
			DiscountIsCalculatedOnPrice = reader.ReadBoolean ();
			IsHoldAndFireEnabled = reader.ReadBoolean ();
			AlwaysShowModifiersSelection = reader.ReadBoolean ();
			AllowTakeaway = reader.ReadBoolean ();
		}

		#endregion
	}
}

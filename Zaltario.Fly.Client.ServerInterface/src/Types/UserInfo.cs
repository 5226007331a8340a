/*
 * Describes a user: id, name, admin flag, whether a guest count must be given, and a nested set of
 * privileges. UserInfo writes its own fields, then a null marker for Privileges, then lets
 * UserPrivileges write its flags; Deserialize mirrors that order and builds the nested object
 * itself. UserPrivileges is a flat run of booleans with no length or version marker, so both ends
 * must agree on the exact field order.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Types
{
	/// <summary>
	/// [Serializable] marks the type for .NET runtime serialization, which is separate from the
	/// Serialize and Deserialize pair used on the network.
	/// </summary>
	[Serializable]
	public class UserInfo : ITcpSerializable
	{
		public long Id;
		public string UserName;
		public bool HasAdminRights;

		public bool ShouldSpecifyGuestCount;
		public UserPrivileges Privileges;

		/// <summary>
		/// Starts with an empty privilege set so a new UserInfo serializes with the privileges
		/// block present rather than the null marker.
		/// </summary>
		public UserInfo()
		{
			Privileges = new UserPrivileges();
		}
		public void Serialize(NetworkWriter writer)
		{
			writer.Write(Id); 
			writer.WriteString(UserName);
			writer.Write(HasAdminRights);
			writer.Write(ShouldSpecifyGuestCount);
			// The marker is inverted relative to the usual presence flag: true means Privileges is
			// null and nothing follows, false means 35 privilege booleans follow.
			if (Privileges == null)
			{
				writer.Write(true);
			}
			else
			{
				writer.Write(false);
				Privileges.Serialize(writer);
			}
		}

		public void Deserialize(NetworkReader reader)
		{
			Id = reader.ReadLong();
			UserName = reader.ReadString();
			HasAdminRights = reader.ReadBoolean();
			ShouldSpecifyGuestCount = reader.ReadBoolean();

			// Reads that marker: true leaves Privileges null; false allocates a fresh
			// UserPrivileges before filling it, so no earlier instance is reused.
			if (reader.ReadBoolean())
			{
				Privileges = null;
			}
			else
			{
				Privileges = new UserPrivileges();
				Privileges.Deserialize(reader);
			}
		}

		/// <summary>
		/// A fixed list of permission flags; all default to false, so a new instance grants nothing
		/// until the flags are set or read from the stream.
		/// </summary>
		[Serializable]
		public class UserPrivileges : ITcpSerializable
		{
			public bool CanOrder;
			public bool CanOrderOnOthersTables;
			public bool CanQuickOrder;
			public bool CanCancelPreviousItem;
			public bool CanCancelPreviousOrder;
			/// <summary>
			/// The only property among these flags; it is written and read like the fields, as one
			/// boolean at its place in the order.
			/// </summary>
			public bool CashRegisterAccess { get; set; }
			public bool CanSetDiscount;
			public bool CanSetManualDiscount;
			public bool CanTransferAllCharges;

			public bool CanIssueTableBalance;

			public bool CanUnlockTableAfterTableBalance;

			public bool CanIssueOwnReceipts;

			public bool CanIssueOtherReceipts;

			public bool CanChargeCash;
			public bool CanChargeCheque;
			public bool CanChargeCreditCard;
			public bool CanChargeInvoice;
			public bool CanChargeRepresentation;
			public bool CanChargeRepra;
			public bool CanChargeVIPGuest;
			public bool CanChargeInternalCard;
			public bool CanChargeCombinedWithInternalCard;
			public bool CanChargePaycheckDeduction;
			public bool CanChargeRoom;
			public bool CanChargeReception;
			public bool CanCreateFolios;
			public bool CanSeeOwnFolios;
			public bool CanSeeOthersFolios;

			public bool CanSelectGuests;
			public bool CanSelectRepresents;
			public bool CanSelectVipGuests;

			public bool CanCancelOwnItems;
			public bool CanCancelItemsIssuedByOthers;
			public bool CanCancelOwnOrders;
			public bool CanCancelOrdersIssuedByOthers;

			/// <summary>
			/// Writes 35 booleans, one per flag, in declaration order; inserting a flag anywhere
			/// but at the end of both methods shifts every later value on the reader's side.
			/// </summary>
			public void Serialize(NetworkWriter writer)
			{
				writer.Write(CanOrder); 
				writer.Write(CanOrderOnOthersTables); 
				writer.Write(CanQuickOrder); 
				writer.Write(CanCancelPreviousItem); 
				writer.Write(CanCancelPreviousOrder); 
				writer.Write(CashRegisterAccess); 
				writer.Write(CanSetDiscount); 
				writer.Write(CanSetManualDiscount); 
				writer.Write(CanTransferAllCharges); 
				writer.Write(CanIssueTableBalance); 
				writer.Write(CanUnlockTableAfterTableBalance); 
				writer.Write(CanIssueOwnReceipts); 
				writer.Write(CanIssueOtherReceipts); 
				writer.Write(CanChargeCash); 
				writer.Write(CanChargeCheque); 
				writer.Write(CanChargeCreditCard); 
				writer.Write(CanChargeInvoice); 
				writer.Write(CanChargeRepresentation); 
				writer.Write(CanChargeRepra);
				writer.Write(CanChargeVIPGuest); 
				writer.Write(CanChargeInternalCard); 
				writer.Write(CanChargeCombinedWithInternalCard);
				writer.Write(CanChargePaycheckDeduction);
				writer.Write(CanChargeRoom); 
				writer.Write(CanChargeReception); 
				writer.Write(CanCreateFolios); 
				writer.Write(CanSeeOwnFolios); 
				writer.Write(CanSeeOthersFolios); 
				writer.Write(CanSelectGuests); 
				writer.Write(CanSelectRepresents); 
				writer.Write(CanSelectVipGuests); 
				writer.Write(CanCancelOwnItems); 
				writer.Write(CanCancelItemsIssuedByOthers); 
				writer.Write(CanCancelOwnOrders); 
				writer.Write(CanCancelOrdersIssuedByOthers); 
			}

			/// <summary>
			/// Reads the 35 booleans back by position; a peer with a different flag count would
			/// misassign every flag after the first difference.
			/// </summary>
			public void Deserialize(NetworkReader reader)
			{
				CanOrder = reader.ReadBoolean();
				CanOrderOnOthersTables = reader.ReadBoolean();
				CanQuickOrder = reader.ReadBoolean();
				CanCancelPreviousItem = reader.ReadBoolean();
				CanCancelPreviousOrder = reader.ReadBoolean();
				CashRegisterAccess = reader.ReadBoolean();
				CanSetDiscount = reader.ReadBoolean();
				CanSetManualDiscount = reader.ReadBoolean();
				CanTransferAllCharges = reader.ReadBoolean();
				CanIssueTableBalance = reader.ReadBoolean();
				CanUnlockTableAfterTableBalance = reader.ReadBoolean();
				CanIssueOwnReceipts = reader.ReadBoolean();
				CanIssueOtherReceipts = reader.ReadBoolean();
				CanChargeCash = reader.ReadBoolean();
				CanChargeCheque = reader.ReadBoolean();
				CanChargeCreditCard = reader.ReadBoolean();
				CanChargeInvoice = reader.ReadBoolean();
				CanChargeRepresentation = reader.ReadBoolean();
				CanChargeRepra = reader.ReadBoolean();
				CanChargeVIPGuest = reader.ReadBoolean();
				CanChargeInternalCard = reader.ReadBoolean();
				CanChargeCombinedWithInternalCard = reader.ReadBoolean();
				CanChargePaycheckDeduction = reader.ReadBoolean();
				CanChargeRoom = reader.ReadBoolean();
				CanChargeReception = reader.ReadBoolean();
				CanCreateFolios = reader.ReadBoolean();
				CanSeeOwnFolios = reader.ReadBoolean();
				CanSeeOthersFolios = reader.ReadBoolean();
				CanSelectGuests = reader.ReadBoolean();
				CanSelectRepresents = reader.ReadBoolean();
				CanSelectVipGuests = reader.ReadBoolean();
				CanCancelOwnItems = reader.ReadBoolean();
				CanCancelItemsIssuedByOthers = reader.ReadBoolean();
				CanCancelOwnOrders = reader.ReadBoolean();
				CanCancelOrdersIssuedByOthers = reader.ReadBoolean();
			}
		}
	}
}

/*
 * These nested presentation models back an order-entry screen. They track which modifier values
 * are chosen for an item and price them, let the user join several table order groups into one,
 * pick a guest from cached lists, and hold buyer identification. PmSelectedModifier keeps a Values
 * list: a single-select modifier replaces the list on each selection, while a multiselect one adds
 * or toggles entries by value Id. A value that allows a quantity is only added once the parent's
 * custom quantity dialog reports a number. PmGrouping, PmAddGuest and PmBuyerIdentification raise
 * RequestClose so their view can close, and they call back into the parent order entry to apply
 * the user's choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Server.Interface.Types;

using InternalItemModifierValue = Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.Modifier.Value;
using static Zaltario.Fly.Server.Interface.Types.PaymentSpec;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Cache = Zaltario.Fly.Client.ServerWrapper.Cache;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
   public partial class PmOrderEntry : PmAsyncLoaderAppBase
   {
      public partial class PmSelectedModifier
      {
         /// <summary>
         /// Adds the value with the caller's quantity directly, so no quantity dialog is shown and
         /// OnChanged is not raised. Ownership is checked by modifier Id. For a single-select
         /// modifier the list ends with exactly this one entry. For a multiselect modifier, a value
         /// whose Id is already present is left as it is, and its quantity is not updated.
         /// </summary>
         public void SelectValue( InternalItemModifierValue value, double quantity )
         {
            if ( value.Modifier.Id != ModifierMeta.Id ) {
               throw new Exception( "The value you are trying to select does not belong to this modifier" );
            }

            if ( !value.Modifier.IsMultiselect ) {
               Values.Clear();
               Values.Add( new PmSelectedModifier.Value( value, quantity ) );
            }
            else {
               var existing = Values.Find( m => m.ValueMeta.Id == value.Id );
               if ( existing == null ) {
                  Values.Add( new PmSelectedModifier.Value( value, quantity ) );
               }
            }
         }

         /// <summary>
         /// Uses the same ownership and single/multiselect rules as the overload above, but adds
         /// through AddModValue. For a single-select value that allows a quantity, the list
         /// therefore stays empty after Clear until the dialog reports a quantity.
         /// </summary>
         public void SelectValue( InternalItemModifierValue value )
         {
            if ( value.Modifier.Id != ModifierMeta.Id ) {
               throw new Exception( "The value you are trying to select does not belong to this modifier" );
            }

            if ( !value.Modifier.IsMultiselect ) {
               Values.Clear();
               AddModValue( value );
            }
            else {
               var existing = Values.Find( m => m.ValueMeta.Id == value.Id );
               if ( existing == null ) {
                  AddModValue( value );
               }
            }
         }

         /// <summary>
         /// A value without a quantity is added at once with quantity 1. Otherwise a new custom
         /// quantity model is installed on the parent's EditOrderItem and subscribed to. The value
         /// is then added with CustomQuantity only when that model reports a change, after which
         /// the parent is asked to show the dialog.
         /// </summary>
         private void AddModValue( InternalItemModifierValue value )
         {
            if ( value.IsQuantityAllowed ) {
               // A fresh model is created on each call, so this handler is attached only to the
               // instance used by this dialog.
               ParentOrderEntry.EditOrderItem.PmQuantity = new PmEditOrderItem.PmCustomQuantity( ParentOrderEntry.ContextProxy, 1, 0 );
               ParentOrderEntry.EditOrderItem.PmQuantity.CustomQuantityChanged += ( sender, e ) =>
               {
                  var customQuantitiy = ParentOrderEntry.EditOrderItem.PmQuantity.CustomQuantity;
                  Values.Add( new PmSelectedModifier.Value( value, (double)customQuantitiy ) );
                  OnChanged();
               };
               ParentOrderEntry.ShowCustomQuantityDialogRequested();
            }
            else {
               Values.Add( new PmSelectedModifier.Value( value, 1 ) );
               OnChanged();
            }
         }

         /// <summary>
         /// A single-select modifier is cleared whichever value is passed. A multiselect modifier
         /// toggles: a present Id is removed, and an absent one is added through AddModValue.
         /// OnChanged is raised in every branch, so a quantity-allowing add raises it here and
         /// again after the dialog.
         /// </summary>
         public void UnselectValue( InternalItemModifierValue value )
         {
            if ( value.Modifier.Id != ModifierMeta.Id ) {
               throw new Exception( "The value you are trying to unselect does not belong to this modifier" );
            }

            if ( !value.Modifier.IsMultiselect ) {
               Values.Clear();
            }
            else {
               var existing = Values.Find( m => m.ValueMeta.Id == value.Id );
               if ( existing != null ) {
                  Values.Remove( existing );
               }
               else {
                  AddModValue( value );
               }
            }

            OnChanged();
         }

         /// <summary>
         /// Only a mandatory modifier with no selected values fails, and no upper limit on the
         /// count is checked.
         /// </summary>
         public bool IsValid()
         {
            if ( ModifierMeta.IsMandatory && Values.Count == 0 ) {
               return false;
            }

            return true;
         }

         public bool IsValueSelected( InternalItemModifierValue value )
         {
            if ( value.Modifier.Id != ModifierMeta.Id ) {
               throw new Exception( "The value for which you are trying to get selected status does not belong to this modifier" );
            }
            // Matches by value Id rather than by reference.
            return ( Values.Find( v => v.ValueMeta.Id == value.Id ) != null );
         }

         /// <summary>
         /// One chosen modifier value together with the quantity the user picked for it.
         /// </summary>
         public class Value
         {
            public InternalItemModifierValue ValueMeta { get; set; }

            public double Quantity { get; set; }

            /// <summary>
            /// Quantity stays 0 with this constructor.
            /// </summary>
            internal Value( InternalItemModifierValue valueMeta )
            {
               ValueMeta = valueMeta;
            }

            /// <summary>
            /// A missing ItemQuantity counts as 1, so it leaves the products below unchanged.
            /// </summary>
            public decimal GetValueMetaQuantity()
            {
               if ( ValueMeta.ItemQuantity == null ) {
                  return 1;
               }
               return (decimal)ValueMeta.ItemQuantity.Value;
            }

            internal Value( InternalItemModifierValue valueMeta, double quantity )
            {
               ValueMeta = valueMeta;
               Quantity = quantity;
            }

            /// <summary>
            /// Gives the modifier price per unit of the parent item, or 0 when ModifiersChangePrice
            /// is off. When ModifierIsSoldAsItem is set, it returns the bare unit price, and
            /// Quantity and ItemQuantity are applied later in GetSelectedModifierQuantity.
            /// Otherwise it returns a price already multiplied by them.
            /// </summary>
            public decimal GetSelectedModifierPrice( Func<Item, decimal> unitPriceCalc )
            {
               if ( !ClientConfiguration.Default.Configuration.ModifiersChangePrice ) {
                  return 0;
               }
               if ( ClientConfiguration.Default.Configuration.ModifierIsSoldAsItem ) {
                  return GetSelectedModofierUnitPriceFromPriceList( unitPriceCalc );
               }
               return SelectedModifierUnitPrice( unitPriceCalc );

            }
            /// <summary>
            /// Example with unit price 2, Quantity 3, ItemQuantity null and parentQuantity 2. When
            /// not sold as an item, the price is 2×3×1 = 6 and the quantity is 2, giving 12. When
            /// sold as an item, the price is 2 and the quantity is 3×2×1 = 6, also giving 12. The
            /// two paths round at different steps.
            /// </summary>
            public decimal GetSelectedModifierTotalPrice( decimal parentQuantity, Func<Item, decimal> unitPriceCalc )
            {
               decimal selectedModifierPrice = GetSelectedModifierPrice( unitPriceCalc );

               decimal selectedModifierQuantity = GetSelectedModifierQuantity( parentQuantity );

               return Utils.GetRoundedDecimal( selectedModifierPrice * selectedModifierQuantity );
            }

            /// <summary>
            /// When not sold as an item, Quantity and ItemQuantity are already in the price, so
            /// only the parent quantity is returned.
            /// </summary>
            public decimal GetSelectedModifierQuantity( decimal parentQuantity )
            {
               if ( !ClientConfiguration.Default.Configuration.ModifierIsSoldAsItem ) {
                  return parentQuantity;
               }
               return Utils.GetRoundedDecimal( (decimal)Quantity * parentQuantity * GetValueMetaQuantity() );
            }
            /// <summary>
            /// Returns the rounded product of the caller-supplied unit price, the selected Quantity
            /// and the value's ItemQuantity.
            /// </summary>
            public decimal SelectedModifierUnitPrice( Func<Item, decimal> unitPriceCalc )
            {
               decimal modifierPrice = GetSelectedModofierUnitPriceFromPriceList( unitPriceCalc );

               decimal selectedQuantity = (decimal)Quantity;
               decimal valueMetaQuantity = GetValueMetaQuantity();

               return Utils.GetRoundedDecimal( modifierPrice * selectedQuantity * valueMetaQuantity );
            }

            /// <summary>
            /// A null delegate throws even when ModifiersChangePrice is off, because that check
            /// comes first. Otherwise the delegate decides the price of ValueMeta.Item.
            /// </summary>
            public decimal GetSelectedModofierUnitPriceFromPriceList( Func<Item, decimal> unitPriceCalc )
            {
               if ( unitPriceCalc == null ) {
                  throw new ArgumentNullException( "PmSelectedModifier.Value method GetSelectedModofierUnitPriceFromPriceList parameter unitPriceCalc cant be null" );
               }

               if ( !ClientConfiguration.Default.Configuration.ModifiersChangePrice ) {
                  return 0;
               }

               // The null-conditional also returns 0 when ValueMeta itself is null.
               if ( ValueMeta?.Item == null ) {
                  return 0;
               }

               return unitPriceCalc( ValueMeta.Item );
            }
         }
      }

      /// <summary>
      /// Lists the numbers of the order groups in PmOrders, lets the user toggle them, and sends
      /// one join request for the selection.
      /// </summary>
      public class PmGrouping : PmBase
      {
         public delegate void RequestedCloseHandler();
         public event RequestedCloseHandler RequestClose;

         public PmOrderEntry ParentOrderEntry { get; private set; }

         /// <summary>
         /// Holds group Numbers, not list positions.
         /// </summary>
         public List<long> SelectedGroups { get; set; }

         public List<int> GroupNumbers { get; set; }

         private PmOrders _Orders;
         /// <summary>
         /// Read live from _Orders, whereas GroupNumbers is a snapshot taken in Initialize.
         /// </summary>
         public int OrderGroupCount { get { return _Orders.OrderGroupCount; } }

         public bool OkButtonEnabled
         {
            // Joining needs at least two groups.
            get => this.SelectedGroups.Count >= 2;
         }

         public PmGrouping( PmOrderEntry parentOrderEntry, PmOrders orders )
         {
            ParentOrderEntry = parentOrderEntry;
            _Orders = orders;
            Initialize();
         }

         private void Initialize()
         {
            SelectedGroups = new List<long>();
            GroupNumbers = new List<int>();

            for ( int i = 0; i < _Orders.OrderGroupCount; i++ ) {
               GroupNumbers.Add( _Orders.GetOrderGroupAt( i ).Number );
            }
         }

         /// <summary>
         /// position indexes GroupNumbers and must lie in 0..Count-1. Example: with GroupNumbers
         /// [3,5,7], clicking position 1 twice first adds 5 and then removes it.
         /// </summary>
         public void ItemClick( int position )
         {
            if ( SelectedGroups.Contains( GroupNumbers[position] ) ) {
               SelectedGroups.Remove( GroupNumbers[position] );
            }
            else {
               SelectedGroups.Add( GroupNumbers[position] );
            }
         }

         public void Group()
         {
            // Sorts in place, so clicks on 7 and then 3 are sent as [3,7].
            SelectedGroups.Sort();
            ParentOrderEntry.ExecuteRequest( ParentOrderEntry.CreateJoinGroupsRequest( SelectedGroups, ParentOrderEntry.TableId ) );
            RequestClose();
         }

         public void CancelClick()
         {
            RequestClose();
         }
      }

      public class Guest
      {
         public long Id { get; set; }

         public string Name { get; set; }

         public GuestType GuestType { get; set; }
      }

      public class PmAddGuest : PmBase
      {
         public delegate void RequestedCloseHandler();
         public event RequestedCloseHandler RequestClose;

         private PmOrderEntry _Parent;
         private GuestType _GuestType;
         private Action _ActionForOkCloseDialog;
         public List<Guest> FilteredGuests { get; set; }
         public List<Guest> VipGuests { get; set; }
         public List<Guest> Clients { get; set; }
         public List<Guest> Represents { get; set; }
         private GuestType? _ForcedGuestType;
         private readonly bool _FromPaymentDialog;


         public bool AllVisible { get; set; }
         public bool RepresentsVisible { get; set; }
         public bool VipGuestsVisible { get; set; }
         public bool ClientsVisible { get; set; }

         /// <summary>
         /// Sets no forced type, so Filter starts with all types and an empty text. AllVisible is
         /// overwritten at once by CalcVisibility.
         /// </summary>
         public PmAddGuest( PmOrderEntry parent )
         {
            _Parent = parent;
            AllVisible = true;
            CalcVisibility();
            FilteredGuests = new List<Guest>();
            VipGuests = new List<Guest>();
            Clients = new List<Guest>();
            Represents = new List<Guest>();

            // The lists are created before this call because Filter clears and refills them.
            Filter( string.Empty, GuestType.All );
         }

         /// <summary>
         /// Each category follows the logged-in user's privileges. With none granted, AllVisible is
         /// false and Filter leaves every list empty.
         /// </summary>
         private void CalcVisibility()
         {
            RepresentsVisible = PmApplication.Default.LoggedInUser.Privileges.CanSelectRepresents;
            VipGuestsVisible = PmApplication.Default.LoggedInUser.Privileges.CanSelectVipGuests;
            ClientsVisible = PmApplication.Default.LoggedInUser.Privileges.CanSelectGuests;
            AllVisible = RepresentsVisible || VipGuestsVisible || ClientsVisible;
         }

         /// <summary>
         /// forcedGuestType fixes the type for every later Filter call. fromPaymentDialog routes
         /// AddGuest to the paying guest.
         /// </summary>
         public PmAddGuest( PmOrderEntry parent, Action issue, GuestType forcedGuestType, bool fromPaymentDialog = false )
         {
            _Parent = parent;
            _ActionForOkCloseDialog = issue;
            FilteredGuests = new List<Guest>();
            VipGuests = new List<Guest>();
            Clients = new List<Guest>();
            Represents = new List<Guest>();
            _ForcedGuestType = forcedGuestType;
            _FromPaymentDialog = fromPaymentDialog;
            CalcVisibility();
            Filter( string.Empty, forcedGuestType );
         }

         /// <summary>
         /// Rebuilds each permitted category from the client cache by case-insensitive substring
         /// match, then combines the categories chosen by the guest type. A null guestType keeps
         /// the previous type, and a null or empty filter matches every entry.
         /// </summary>
         public void Filter( string filter, GuestType? guestType )
         {
            if ( _ForcedGuestType.HasValue ) {
               guestType = _ForcedGuestType;
            }
            if ( guestType != null ) {
               _GuestType = guestType.Value;
            }
            if ( filter != null ) {
               // Example: " ana " becomes "ANA", which matches "Banana".
               filter = filter.ToUpper().Trim();
            }

            VipGuests.Clear();
            Clients.Clear();
            Represents.Clear();

            if ( AllVisible ) {
               if ( VipGuestsVisible ) {
                  foreach ( var vipGuest in Cache.ClientCache.Default.VipGosti ) {
                     if ( string.IsNullOrEmpty( filter ) || vipGuest.Name.ToUpper().Contains( filter ) ) {
                        VipGuests.Add( new Guest() { GuestType = GuestType.VipGuest, Id = vipGuest.Id, Name = vipGuest.Name } );
                     }
                  }
               }
               if ( ClientsVisible ) {
                  foreach ( var client in Cache.ClientCache.Default.Komitenti ) {
                     if ( string.IsNullOrEmpty( filter ) || client.Name.ToUpper().Contains( filter ) ) {
                        Clients.Add( new Guest() { GuestType = GuestType.Client, Id = client.Id, Name = client.Name } );
                     }
                  }
               }
               if ( RepresentsVisible ) {
                  foreach ( var rep in Cache.ClientCache.Default.Reprezenti ) {
                     if ( string.IsNullOrEmpty( filter ) || rep.Name.ToUpper().Contains( filter ) ) {
                        Represents.Add( new Guest() { GuestType = GuestType.Represent, Id = rep.Id, Name = rep.Name } );
                     }
                  }
               }
            }
            // With All, the order is VIP guests, then clients, then represents.
            FilteredGuests.Clear();
            if ( _GuestType == GuestType.VipGuest || _GuestType == GuestType.All ) {
               FilteredGuests.AddRange( VipGuests );
            }
            if ( _GuestType == GuestType.Client || _GuestType == GuestType.All ) {
               FilteredGuests.AddRange( Clients );
            }
            if ( _GuestType == GuestType.Represent || _GuestType == GuestType.All ) {
               FilteredGuests.AddRange( Represents );
            }
            // Sorting by name happens only below 1000 entries, and it assigns a new list, so a
            // reference taken earlier does not see the sorted result.
            if ( FilteredGuests.Count < 1000 ) {
               FilteredGuests = FilteredGuests.OrderBy( x => x.Name ).ToList();
            }
         }

         public void CancelClick()
         {
            RequestClose();
         }

         public void CloseDialog()
         {
            RequestClose();
         }

         public void AddGuest( long guestId, GuestType guestType )
         {
            // A guest picked from the payment dialog becomes a paying guest. Otherwise the guest
            // is set on the active order: through the server on a table's group it holds, else
            // (a new group) on the device, and it goes with the issued order.
            if ( _FromPaymentDialog ) {
               _Parent.InternalAddPayingGuest( guestId, guestType );
            }
            else if ( _Parent.OrderEntryMode == EntryMode.TableOrder && !_Parent.Orders.ActiveOrderGroup.IsNewGroup ) {
               _Parent.SetActiveOrderGuest( guestId, guestType );
            }
            else {
               _Parent.InternalSetActiveOrderGuest( guestId, guestType );
               // ApplyGroupDiscount is called in this local branch, after the guest is set on the
               // device.
               _Parent.ApplyGroupDiscount();
            }

            // The dialog closes, then the caller's action (if any) goes on.
            RequestClose?.Invoke();
            _ActionForOkCloseDialog?.Invoke();
         }
      }

      /// <summary>
      /// Holds optional buyer identification and switches the view between compact and full.
      /// </summary>
      public class PmBuyerIdentification : PmBase
      {
         public delegate void RequestedCloseHandler();
         public event RequestedCloseHandler RequestClose;

         private PmOrderEntry _Parent;
         private BuyerIdentification? _BuyerIdentification;
         private bool _IsCompactView;

         /// <summary>
         /// The view is compact when all six text fields are null or empty, which includes a null
         /// value. Every assignment then refreshes the guest name of the active order group, so
         /// Orders.ActiveOrderGroup must exist.
         /// </summary>
         public BuyerIdentification? BuyerIdentification
         {
            get
            {
               return _BuyerIdentification;
            }
            set
            {
               _BuyerIdentification = value;
               IsCompactView = string.IsNullOrEmpty( value?.OptionalFieldType ) &&
                   string.IsNullOrEmpty( value?.OptionalField ) &&
                   string.IsNullOrEmpty( value?.Name ) &&
                   string.IsNullOrEmpty( value?.Address ) &&
                   string.IsNullOrEmpty( value?.City ) &&
                   string.IsNullOrEmpty( value?.AuthorizedPerson );
                  

               _Parent.Orders.ActiveOrderGroup.RefreshGuestName();
            }
         }

         /// <summary>
         /// Raises a notification only when the value actually changes.
         /// </summary>
         public bool IsCompactView
         {
            get
            {
               return _IsCompactView;
            }
            set
            {
               if ( _IsCompactView != value ) {
                  _IsCompactView = value;
                  NotifyPropertyChanged( nameof( IsCompactView ) );
               }
            }
         }

         public PmBuyerIdentification( PmOrderEntry parent )
         {
            _Parent = parent;
            IsCompactView = true;
         }

         public void CancelClick()
         {
            RequestClose();
         }

         /// <summary>
         /// Expands the view. Only the BuyerIdentification setter can make it compact again.
         /// </summary>
         public void ShowMoreClick()
         {
            this.IsCompactView = false;
         }

         public void CloseDialog()
         {
            RequestClose();
         }

         /// <summary>
         /// Only closes the dialog, and whatever was assigned to BuyerIdentification stays as set.
         /// </summary>
         public void OkClick()
         {
            RequestClose();
         }
      }
   }
}

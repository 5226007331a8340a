/*
 * Dialog that lists the merchant, card, authorization, operation and response details of one card
 * transaction. On the OK button it asks its own PmTurnover to cancel the last transaction, and
 * Back just dismisses it.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI;
using AndroidX.Fragment.App;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    public class CancelLastTransactionFragment : DialogFragment
    {
        View _BtnCancelTransaction;
        View _BtnBack;
        TextView _TextView;

        /// <summary>
        /// Created by the two-argument constructor, which the no-argument one chains to, so each
        /// instance has its own.
        /// </summary>
        PmTurnover _PmTurnover;


        public TransactionSlipData Transaction { get; }

        /// <summary>
        /// Android re-creates a fragment through its no-argument constructor; the transaction shown
        /// is then the last one, which the turnover model gives.
        /// </summary>
        public CancelLastTransactionFragment()
            : this(null, null)
        {
            // Runs after the chained constructor has created _PmTurnover and set Transaction to
            // null, and replaces that null.
            Transaction = _PmTurnover.GetLastTransaction();
        }

        public CancelLastTransactionFragment(RegionsActivity regionsActivity, TransactionSlipData transaction)
        {
            _PmTurnover = new PmTurnover();

            this.Transaction = transaction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.CancelLastTransactionFragment, container, false);

            // Find view by IDs
            _BtnCancelTransaction = view.FindViewById<View>(Resource.Id.BtnOk);
            _BtnBack = view.FindViewById<View>(Resource.Id.BtnBack);
            _TextView = view.FindViewById<TextView>(Resource.Id.TextView);

            // Transaction must be set by now; the labelled values are joined with "\n" into one
            // multi-line text that ends with a newline.
            _TextView.Text = "MID: " + Transaction.MerchantId +
                "\nTrgovac: " + Transaction.MerchantName +
                "\nBroj kartice: " + Transaction.CardNumber +
                "\nAutorizacioni kod: " + Transaction.AuthorizationCode +
                "\nOperacija: " + Transaction.OperationName +
                "\nOdgovor: " + Transaction.ResponseCode + "\n";

            _BtnCancelTransaction.Click += (sender, e) => { _PmTurnover.CancelLastTransaction(); };
            _BtnBack.Click += (sender, e) => { Dismiss(); };

            return view;
        }
    }
}

/*
 * Fetches per-user cash register status for the cached current RadnaStanica id and keeps one user
 * selected. The constructor starts the request. On load, each status is appended to Users as a
 * PmUser, position 0 is selected and a Users change is notified. The nested PmSelectUser shares
 * that list and sends a picked position back to the parent.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Responses;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public class PmCashRegisterStatus : PmAsyncLoaderAppBase
	{
		public delegate void ShowSelectUserRequestedHandler();
		public event ShowSelectUserRequestedHandler ShowSelectUser;

		private PmUser _CurrentUser;
		public List<PmUser> Users { get; set; }
		public PmUser CurrentUser
		{
			get
			{
				return _CurrentUser;
			}
			set {
				// Notifies only when a different reference is assigned, so reselecting the current
				// user raises no CurrentUser change.
				if(_CurrentUser != value)
				{
					_CurrentUser = value;
					NotifyPropertyChanged("CurrentUser");
				}
			}
		}

		public PmSelectUser PmUserSelect { get; set; }

		public PmCashRegisterStatus(IContextProxy proxy) : base(proxy)
		{
			Users = new List<PmUser>();

			// PmSelectUser holds this same Users instance, so users appended when the request
			// completes also appear in it.
			GetCashRegisterStatus();
			PmUserSelect = new PmSelectUser(this);
		}

		private void GetCashRegisterStatus()
		{
            ExecuteRequest(CreateGetCashRegisterStatusRequest());
		}

        private Request CreateGetCashRegisterStatusRequest()
        {
			var request = new GetCashRegisterRequest
			{
				OnLoaded = result =>
				{
					foreach (GetCashRegisterStatusResponse.UserCashOrderStatus cashRegisterStatus in result.UserCashRegisterStatuses)
					{
						Users.Add(new PmUser {Status = cashRegisterStatus});
					}
					// With an empty result, UserSelected(0) does nothing and CurrentUser stays as
					// it was.
					UserSelected(0);
					NotifyPropertyChanged("Users");
				},
				OnError = LoadErrorAction
			};
			// OnExecute is set after the initializer because its lambda passes the request itself
			// to the server call, and a variable cannot be referenced inside its own initializer.
			request.OnExecute = () => ServerProxy.Default.GetCashRegisterStatus(request, ServerWrapper.Cache.ClientCache.Default.CurrentRadnaStanicaId, DataLoaded);

			return request;
        }

		/// <summary>
		/// Set as the request's OnError. It offers the same try-again or close choice as the base
		/// override, but without logging.
		/// </summary>
		protected void LoadErrorAction(bool isCommunicationError, Exception error)
		{
			PmApplication.Default.ShowTryAgainCancelDialog(ContextProxy.Context,
				isCommunicationError ? PmStrings.Default[StringId.CommunicationError] + error.Message : error.Message,
				PmStrings.Default[StringId.ConnectionErrorTryAgain],
				PmStrings.Default[StringId.Cancel],
				() => { ExecuteRequest(LatestRequest); },
				() =>
				{
					RequestClose();
				});
		}

		public void UserSelected(int position)
		{
			if(Users.Count > position)
			{
				CurrentUser = Users[position];
			}
		}

		public void ShowSelectUserDialog()
		{
			ShowSelectUser();
		}

		public class PmUser : PmBase
		{
			public GetCashRegisterStatusResponse.UserCashOrderStatus Status { get; set; }

			public override string ToString()
			{
				return Status.Username;
			}
		}

        private class GetCashRegisterRequest: Request<GetCashRegisterStatusResponse>
        {
        }

        public class PmSelectUser : PmBase
		{
			public List<PmUser> Users { get; private set; }
			public int UsersCount => Users.Count;

			public delegate void RequestedCloseHandler();
			public event RequestedCloseHandler RequestClose;


			PmCashRegisterStatus _Parent;

			public PmSelectUser(PmCashRegisterStatus parent)
			{
				_Parent = parent;
				Users = parent.Users;
			}

			public void UserSelected(int position)
			{
				_Parent.UserSelected(position);
				RequestClose();
			}
		}
	}
}

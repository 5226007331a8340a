/*
 * Process-wide store of responses keyed by request Guid, shared by BaseTcpClient, which reads and
 * fills it, and ZaltarioFlyServer, which removes entries. Every dictionary access is taken under
 * one static lock.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Responses;

namespace Zaltario.Fly.Client.ServerWrapper
{
	public class ProcessedRequests
	{
		private static object _LockObj = new object();
		private static ProcessedRequests _Default;

		public static ProcessedRequests Default
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				// The first access creates the instance through Initialize; any explicit
				// Initialize call after that throws.
				if (_Default == null)
				{
					Initialize();
				}

				return _Default;
			}
		}

		public static void Initialize()
		{
			if (_Default != null)
			{
				throw new Exception("ProcessedRequests already initialized");
			}

			_Default = new ProcessedRequests();
		}

		private Dictionary<Guid, Response> _Responses = new Dictionary<Guid, Response>();

		private ProcessedRequests()
		{
		}

		public void PutResponse(Guid requestId, Response response)
		{
			lock(_LockObj)
			{
				// Indexer assignment overwrites an existing entry for the same id instead of
				// throwing.
				_Responses[requestId] = response;
			}
		}

		public bool GetResponse(Guid requestId, out Response response)
		{
			lock(_LockObj)
			{
				return _Responses.TryGetValue(requestId, out response);
			}
		}

		public void RemoveResponse(Guid requestId)
		{
			// Guid.Empty returns at once without taking the lock.
			if(requestId == Guid.Empty)
			{
				return;
			}

			lock(_LockObj)
			{
				_Responses.Remove(requestId);
			}
		}
	}
}

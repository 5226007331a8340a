/*
 * Persists and restores app state as files in the Android app's private files directory, acting on
 * requests raised by PmStorage. Three files are handled: contextData holds the logged-in user,
 * configurationData holds ClientConfiguration and clientCache holds ClientCache. Each file starts
 * with the client version code as a 4-byte little-endian int, followed by BinaryFormatter data. A
 * load skips the file when that code differs from the running one. Cache and configuration are
 * only read or written on radio connections, and their loads always end by initializing the
 * target, with null when nothing usable was read.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Timers;
using Android.Content;
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI.PresentationModels;
using Zaltario.Fly.Server.Interface.Types;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Timer = System.Timers.Timer;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    public class StorageView 
    {
		/// <summary>
		/// The class name, used as the tag on every log line here.
		/// </summary>
		private static string TAG = typeof (StorageView).Name;
        #region Singleton	
		private static StorageView _Default;

        /// <summary>
        /// Throws until Initialize has run, so Initialize must be called before any use of Default.
        /// </summary>
        public static StorageView Default
        {
            get
			{
				if (_Default == null)
					throw new Exception("StorageView not initialized.");
				return _Default;
            }
        }

        /// <summary>
        /// A second call throws rather than replacing the instance, so the PmStorage handlers are
        /// subscribed only once.
        /// </summary>
        public static void Initialize(Context context)
        {
	        PmLogger.Default.Log(TAG, "Initialize");
            if (_Default != null)
                throw new Exception("StorageView already initialized");
            _Default = new StorageView(context);
        }

		/// <summary>
		/// Subscribes to eight PmStorage requests: three saves, three loads and two clears. The
		/// handlers are never removed, so this instance answers them for as long as PmStorage
		/// raises them.
		/// </summary>
		private StorageView(Context context) {
			_Context = context;
			PmStorage.Default.SaveClientCacheRequested += Default_SaveClientCacheRequested;
			PmStorage.Default.SaveConfigurationDataRequested += Default_SaveConfigurationDataRequested;
			PmStorage.Default.SaveContextDataRequested += Default_SaveContextDataRequested;

			PmStorage.Default.LoadClientCacheRequested += Default_LoadCacheRequested;
			PmStorage.Default.LoadConfigurationDataRequested += Default_LoadConfigurationDataRequested;
			PmStorage.Default.LoadContextDataRequested += Default_LoadContextDataRequested;

			PmStorage.Default.ClearClientCacheRequested += Default_ClearClientCacheRequested;
			PmStorage.Default.ClearConfigurationDataRequested += Default_ClearConfigurationDataRequested;

		}

		void Default_LoadConfigurationDataRequested() {
			LoadConfigurationData();
		}

		/// <summary>
		/// A missing file is only logged. Unlike loading and saving, clearing does not check the
		/// connection type.
		/// </summary>
		void Default_ClearConfigurationDataRequested() {
			PmLogger.Default.Log(TAG, "ClearConfigurationData started.");
			String fileName = "configurationData";
			if (!File.Exists (Path.Combine(_Context.FilesDir.AbsolutePath, fileName))) {
				PmLogger.Default.Log(TAG, "ClearConfigurationData: File does not exist. Skipping clearing.");
				return;
			}
			File.Delete (Path.Combine(_Context.FilesDir.AbsolutePath, fileName));
		}

		void Default_ClearClientCacheRequested() {
			PmLogger.Default.Log(TAG, "ClearClientCache started.");
			String fileName = "clientCache";
			if (!File.Exists (Path.Combine(_Context.FilesDir.AbsolutePath, fileName))) {
				PmLogger.Default.Log(TAG, "ClearClientCache: File does not exist. Skipping clearing.");
				return;
			}
			File.Delete (Path.Combine(_Context.FilesDir.AbsolutePath, fileName));
		}


		/// <summary>
		/// Reads the contextData layout: the version code, then one flag byte where 0 means no
		/// user, then a serialized UserInfo when the flag is non-zero. A missing file, a version
		/// mismatch or any exception leaves LoggedInUser unchanged, and the failure is only logged.
		/// </summary>
		private void Default_LoadContextDataRequested() {
			PmLogger.Default.Log(TAG, "LoadContextData started.");
			String fileName = "contextData";
			if (!File.Exists (Path.Combine(_Context.FilesDir.AbsolutePath, fileName))) {
				PmLogger.Default.Log(TAG, "LoadContextData: File does not exist. Skipping load.");
				return;
			}

			Stream stream;
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			try {
				stream = _Context.OpenFileInput (fileName);
				try {
					BufferedStream bufferedStream = new BufferedStream (stream);
					int format = ReadIntFromStream (bufferedStream);
					PmLogger.Default.Log(TAG, String.Format("LoadContextData: format = {0}.", format));
					bool userNull = bufferedStream.ReadByte () == 0;

					// Format Version
					if (format != PmApplication.Default.ClientVersionCode) {
						PmLogger.Default.Log(TAG, String.Format("LoadContextData: Stored data is stored by an older version of the app. Stored format app version={0}, Required format app version={1}. Skipping load.", format, PmApplication.Default.ClientVersionCode));
						return;
					}

					if (!userNull) {
						PmApplication.Default.LoggedInUser = (UserInfo)binaryFormatter.Deserialize (bufferedStream);
					}
				} finally {
					stream.Close ();
					PmLogger.Default.Log(TAG, "LoadContextData: Completed");
				}
			}
			catch (Exception ex) {
				PmLogger.Default.Log(TAG, "LoadContextData failed.", ex);
				return;
			}
		}


		/// <summary>
		/// Writes the layout that the contextData load expects. This save runs whatever the
		/// connection type, unlike the cache and configuration saves.
		/// </summary>
		void Default_SaveContextDataRequested() {
			PmLogger.Default.Log(TAG, "SaveContextData started.");
			String fileName = "contextData";

			Stream stream;
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			try {
				// Private mode replaces any existing file, so each save overwrites the previous
				// snapshot.
				stream = _Context.OpenFileOutput (fileName, FileCreationMode.Private);
				BufferedStream bufferedStream = new BufferedStream (stream);
				try {
					PmLogger.Default.Log(TAG, String.Format("SaveContextData: Writing to stream, ClientVersionCode = {0}.", PmApplication.Default.ClientVersionCode));
					WriteToStream (bufferedStream, PmApplication.Default.ClientVersionCode);
					bufferedStream.WriteByte(PmApplication.Default.LoggedInUser == null ? (byte)0 : (byte)1);
					if (PmApplication.Default.LoggedInUser != null) {
						binaryFormatter.Serialize(bufferedStream, PmApplication.Default.LoggedInUser); 
					}
					// Flush is required because the finally block closes only the underlying
					// stream, not the BufferedStream wrapper. Without it, buffered bytes would
					// never reach the file.
					bufferedStream.Flush ();
				} finally {
					stream.Close ();
					PmLogger.Default.Log(TAG, "SaveContextData completed.");
				}
			}
			catch (Exception ex) {
				PmLogger.Default.Log(TAG, "SaveContextData failed.", ex);
				return;
			}
		}
		
		void Default_LoadCacheRequested() {
			LoadClientCache ();
		}
		
		/// <summary>
		/// Each exit path calls ClientCache.Initialize. It passes null when nothing usable was
		/// loaded: a non-radio connection, a missing file, a version mismatch, or a read,
		/// deserialize or cast failure. After a load request the cache has therefore always been
		/// initialized.
		/// </summary>
		void LoadClientCache() {
			if (ZaltarioFlyServer.Default.ServerConnectionType != ServerConnectionType.Radio) {
				PmLogger.Default.Log(TAG, "Skipping LoadClientCache for non-radio connection.");
				ClientCache.Initialize(null);
				return;
			}
			PmLogger.Default.Log(TAG, "LoadClientCache started.");
			String fileName = "clientCache";
			if (!File.Exists (Path.Combine(_Context.FilesDir.AbsolutePath, fileName))) {
				PmLogger.Default.Log(TAG, "LoadClientCache: File does not exist. Skipping load.");
				ClientCache.Initialize(null);
				return;
			}

			Stream stream;
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			try {
				stream = _Context.OpenFileInput (fileName);
				try {
					PmLogger.Default.Log(TAG, "LoadClientCache started.");
					BufferedStream bufferedStream = new BufferedStream (stream);
					int format = ReadIntFromStream (bufferedStream);
					// Format Version
					if (format != PmApplication.Default.ClientVersionCode) {
						PmLogger.Default.Log(TAG, String.Format("LoadClientCache: Stored data is stored by an older version of the app. Stored format app version={0}, Required format app version={1}. Skipping load.", format, PmApplication.Default.ClientVersionCode));
						ClientCache.Initialize(null);
						return;	
					}
					// A payload that is not a ClientCache makes the cast throw, and the outer
					// catch turns that into Initialize(null).
					ClientCache.Initialize((ClientCache)binaryFormatter.Deserialize (bufferedStream));
				} finally {
					stream.Close ();
					PmLogger.Default.Log(TAG, "LoadClientCache completed.");
				}
			}
			catch (Exception ex) {
				ClientCache.Initialize(null);
				PmLogger.Default.Log(TAG, "LoadClientCache failed.", ex);
			}
		}
		
		/// <summary>
		/// Decodes a little-endian int as written by WriteToStream. For example, bytes 2A 01 00 00
		/// give 42 | 256 = 298.
		/// </summary>
		int ReadIntFromStream(Stream inputStream) {
			byte[] data = new byte[4];
			inputStream.Read(data, 0, 4); 
			return (data[0] | (data[1] << 8) | (data[2] << 16) | (data[3] << 24));
		}
		/// <summary>
		/// Encodes the value little-endian. For example, 298 becomes 2A 01 00 00, and -1 becomes FF
		/// FF FF FF because the shifts keep the sign bits.
		/// </summary>
		void WriteToStream(Stream outputStream, int value) {
			byte[] data = new byte[4];
		    data[0] = (byte) value;
		    data[1] = (byte) (value >> 8);
		    data[2] = (byte) (value >> 16);
		    data[3] = (byte) (value >> 24);
		    outputStream.Write(data, 0, 4);
		}
		
		/// <summary>
		/// Follows the same pattern as LoadClientCache, but for ClientConfiguration. Every exit
		/// calls ClientConfiguration.Initialize, with null on a non-radio connection, a missing
		/// file, a version mismatch or any failure.
		/// </summary>
		void LoadConfigurationData() {
			if (ZaltarioFlyServer.Default.ServerConnectionType != ServerConnectionType.Radio) {
				PmLogger.Default.Log(TAG, "Skipping LoadConfigurationData for non-radio connection.");
				ClientConfiguration.Initialize(null);
				return;
			}
			String fileName = "configurationData";
			if (!File.Exists (Path.Combine(_Context.FilesDir.AbsolutePath, fileName))) {
				PmLogger.Default.Log(TAG, "LoadConfigurationData: File does not exist. Skipping load.");
				ClientConfiguration.Initialize(null);
				return;
			}

			Stream stream;
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			try {
				stream = _Context.OpenFileInput (fileName);
				try {
					BufferedStream bufferedStream = new BufferedStream (stream);
					int format = ReadIntFromStream(bufferedStream);
					// Format Version
					if (format != PmApplication.Default.ClientVersionCode) {
						PmLogger.Default.Log(TAG, String.Format("LoadConfigurationData: Stored data is stored by an older version of the app. Stored format app version={0}, Required format app version={1}. Skipping load.", format, PmApplication.Default.ClientVersionCode));
						ClientConfiguration.Initialize(null);
						return;	
					}

					ClientConfiguration.Initialize((ClientConfiguration)binaryFormatter.Deserialize (bufferedStream));
				} finally {
					stream.Close ();
				}
			}
			catch (Exception ex) {
				ClientConfiguration.Initialize(null);
				PmLogger.Default.Log(TAG, "LoadConfigurationData failed.", ex);
			}
		}

		/// <summary>
		/// Only radio connections write configuration, which matches the load, since it ignores the
		/// file on other connections. The file holds the version code followed by the serialized
		/// ClientConfiguration.Default, and errors are only logged.
		/// </summary>
		void Default_SaveConfigurationDataRequested() {
			if (ZaltarioFlyServer.Default.ServerConnectionType != ServerConnectionType.Radio) {
				PmLogger.Default.Log(TAG, "Skipping SaveConfigurationData for non-radio connection.");
				return;
			}
			PmLogger.Default.Log(TAG, "SaveConfigurationData started.");
			String fileName = "configurationData";

			Stream stream;
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			try {
				stream = _Context.OpenFileOutput (fileName, FileCreationMode.Private);
				try {
					PmLogger.Default.Log(TAG, "SaveConfigurationData: writing.");
					BufferedStream bufferedStream = new BufferedStream (stream);
					WriteToStream(bufferedStream, PmApplication.Default.ClientVersionCode);
					binaryFormatter.Serialize(bufferedStream, ClientConfiguration.Default); 
					bufferedStream.Flush ();
					PmLogger.Default.Log(TAG, "SaveConfigurationData: completed.");
				} finally {
					stream.Close ();
				}
			}
			catch (Exception ex) {
				PmLogger.Default.Log(TAG, "SaveConfigurationData failed.", ex);
			}
		}

		/// <summary>
		/// Writes ClientCache.Default to clientCache after the version code, on radio connections
		/// only. LoadClientCache reads it back only while the stored code equals the running one.
		/// </summary>
		void Default_SaveClientCacheRequested() {
			if (ZaltarioFlyServer.Default.ServerConnectionType != ServerConnectionType.Radio) {
				PmLogger.Default.Log(TAG, "Skipping SaveClientCache for non-radio connection.");
				return;
			}
			PmLogger.Default.Log(TAG, "SaveClientCache: started.");
			String fileName = "clientCache";

			Stream stream;
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			try {
				stream = _Context.OpenFileOutput (fileName, FileCreationMode.Private);
				BufferedStream bufferedStream = new BufferedStream (stream);
				try {
					PmLogger.Default.Log(TAG, "SaveClientCache: writing.");
					WriteToStream(bufferedStream, PmApplication.Default.ClientVersionCode);
    				binaryFormatter.Serialize(bufferedStream, ClientCache.Default); 
					bufferedStream.Flush ();
					PmLogger.Default.Log(TAG, "SaveClientCache: completed.");
				} finally {
					stream.Close ();
				}
			}
			catch (Exception ex) {
				PmLogger.Default.Log(TAG, "SaveClientCache failed.", ex);
			}
		}

		#endregion

		/// <summary>
		/// The context given to Initialize. It is used to find FilesDir and to open the storage
		/// files.
		/// </summary>
		Context _Context;
    }
}

using Android.App;
using Android.Content;
using Android.Net;
using Zaltario.Fly.Client.ServerWrapper;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Zaltario.Fly.Client.UI
{
    /// <summary>
    /// Class used to abstract information and capabilities of the device to run the desire Zaltario
    /// </summary>
    public sealed class NetworkState
    {
        private NetworkState()
        {
        }

        #region Public Methods

        /// <summary>
        /// Method that requests the current network state to the device any time it gets called and returns an instance of NetworkState with it
        /// </summary>
        /// <returns>The updated instance of NetworkState</returns>
        public static NetworkState GetCurrentState()
        {
            // We need a valid context to try to get the System Service
            ConnectivityManager connectivityManager = (ConnectivityManager)global::Android.App.Application.Context.GetSystemService( Context.ConnectivityService );

            // Extract the device network information
            NetworkInfo[] infos = connectivityManager.GetAllNetworkInfo();

            // Create the NetworkState instance to return
            return GetNetworkStateFromInfos( infos );
        }

        /// <summary>
        /// Method that requests the current network state using a NetworkInfo ante hand and returns an instance of NetworkState with it
        /// </summary>
        /// <param name="infos">The infos array</param>
        /// <returns>The updated instance of NetworkState</returns>
        public static NetworkState GetNetworkStateFromInfos( NetworkInfo[] infos )
        {
            // An instance of the state to fill and return
            NetworkState networkState = new NetworkState();

            // Attempt to process available mobile network infos
            List<NetworkInfo> mobileInfos = infos.Where( x => x.Type == ConnectivityType.Mobile && x.TypeName != "Orderman OSR" ).ToList();
            // ToList never returns null, so only the count decides availability.
            if( mobileInfos != null && mobileInfos.Count > 0 )
            {
                 // We got at least one radio(we only need one connector), save the data in the instance
                networkState.MobileAvailable = true;
                // Connected is true if any one mobile link is connected.
                networkState.MobileConnected = mobileInfos.Any( x => x.IsConnected );
            }

            // Attempt to process available wifi network infos
            List<NetworkInfo> wifiInfos = infos.Where( x => x.Type == ConnectivityType.Wifi ).ToList();
            if( wifiInfos != null && wifiInfos.Count > 0 )
            {
                // We got at least one connector(we only need one connector), save the data in the instance
                networkState.WifiAvailable = true;
                networkState.WifiConnected = wifiInfos.Any( x => x.IsConnected );
            }

            // Attempt to process available ethernet network infos
            List<NetworkInfo> ethernetInfos = infos.Where( x => x.Type == ConnectivityType.Ethernet ).ToList();
            if( ethernetInfos != null && ethernetInfos.Count > 0 )
            {
                // We got at least one connector(we only need one connector), save the data in the instance
                networkState.EthernetAvailable = true;
                networkState.EthernetConnected = ethernetInfos.Any( x => x.IsConnected );
            }

            // Attempt to process available radio network infos
            List<NetworkInfo> radioInfos = infos.Where( x => x.Type == ConnectivityType.Mobile && x.TypeName == "Orderman OSR" ).ToList();
            if( radioInfos != null && radioInfos.Count > 0 )
            {
                // We got at least one radio(we only need one connector), save the data in the instance
                networkState.RadioAvailable = true;
                networkState.RadioConnected = radioInfos.Any( x => x.IsConnected );
            }

            // Types with no matching info keep both flags false.
            return networkState;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets if there is a avaiable and functional mobile network adapter
        /// </summary>
        public bool MobileAvailable
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets if there is a the avaiable and functional network is connected
        /// </summary>
        public bool MobileConnected
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets if there is a avaiable and functional wifi network adapter
        /// </summary>
        public bool WifiAvailable
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets if there is a the avaiable and functional network is connected
        /// </summary>
        public bool WifiConnected
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets if there is a avaiable and functional ethernet network adapter
        /// </summary>
        public bool EthernetAvailable
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets if there is a the avaiable and functional network is connected
        /// </summary>
        public bool EthernetConnected
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets if there is a avaiable and functional radio network adapter
        /// </summary>
        public bool RadioAvailable
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets if there is a the avaiable and functional network in the radio interface
        /// </summary>
        public bool RadioConnected
        {
            get;
            private set;
        }

        #endregion
    }
}

/*
 * A serializable plain record of one button: two ids, position, size, text and order, with no
 * behavior.
 */
using System;

namespace Zaltario.Fly.Client.ServerWrapper.Cache
{
	[System.Serializable]
	public class ClientArtiklButton
	{
		public ClientArtiklButton()
		{

		}
		public long ArtiklId;
		public long PodgrupaId;

		public int ButtonLeft;
		public int ButtonTop;

		public int ButtonWidth;
		public int ButtonHeight;

		public string ButtonText;

		public int ButtonOrder;

	}
}

/*
 * Keeps channels in a dictionary keyed by channel path and exposes them through the FDT collection
 * interface. Lookups accept either a string key or a 1-based position, and enumeration yields the
 * channel objects rather than the keys.
 */
namespace TechnologicalKernel.Communication
{
	using Jigfdt.Fdt100;
	using System.Collections;
	using System.Collections.Generic;

	internal class ChannelCollection : IFdtChannelCollection, IEnumerable
	{
		private readonly Dictionary<string, IFdtChannel> channels;

		#region Constructors

		public ChannelCollection ()
		{
			this.channels = new Dictionary<string, IFdtChannel>();
		}

		#endregion

		#region IFdtChannelCollection Members

		int IFdtChannelCollection.Count
		{
			get
			{
				return this.channels.Count;
			}
		}

		#endregion Implements IFdtChannelCollection interface
        
		#region IEnumerable Membres

		public IEnumerator GetEnumerator ()
		{
			return this.channels.Values.GetEnumerator();
		}

		#endregion

		#region IFdtChannelCollection Membres

		/// <summary>
		/// Returns null when the key is missing, the position is out of range, or the index is
		/// neither a string nor an int.
		/// </summary>
		public IFdtChannel get_Item (ref object pvarIndex)
		{

			IFdtChannel channel = null;


			if (pvarIndex is string)
			{
				string channelID = pvarIndex.ToString();
				if (this.channels.ContainsKey(channelID))
				{
                    channel = this.channels[channelID];
				}
			}

			else if (pvarIndex is int)
			{
				int index = (int)pvarIndex;
				// Turns the 1-based position into a 0-based count over the dictionary's
				// enumeration order; position 1 gives index 0, the first pair, while position 0
				// matches nothing.
				index--;
				int i = 0;
				foreach (KeyValuePair<string, IFdtChannel> pair in this.channels)
				{
					if (i == index)
					{
						channel = pair.Value;
						break;
					}

					i++;
				}
			}

			return channel;
		}

		#endregion

		public void AddRange (IDictionary<string, IFdtChannel> channels)
		{
			foreach (KeyValuePair<string, IFdtChannel> pair in channels)
			{
			    // Dictionary.Add throws on a duplicate key, and the pairs added before it stay in
			    // the collection.
			    this.channels.Add(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="channelPath"></param>
		/// <param name="channel"></param>
		public void Add (string channelPath, IFdtChannel channel)
        {
        	this.channels.Add(channelPath, channel);
        }
    }
}

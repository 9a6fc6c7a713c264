using System;
using System.Drawing;

namespace Oscilloscope.Graph {
  /// <summary>
  /// Event data describing a trace of a channel.
  /// </summary>
  public class TraceEventArgs : EventArgs {
    /// <summary>
    /// Id, channel and age are fixed at construction; only Color can change after the event is
    /// raised, so a handler can pass a color back to the raiser.
    /// </summary>
    private readonly string traceId;
    private readonly string channelId;
    private readonly int traceAge;

    /// <summary>
    /// Gets the id of the modified trace.
    /// </summary>
    /// <value>A string representing the id of the trace</value>
    public String TraceId {
      get { return traceId; }
    }

    /// <summary>
    /// Gets the age of the modified trace.
    /// </summary>
    /// <value>An int representing the age of the trace</value>
    public int TraceAge {
      get { return traceAge; }
    }

    /// <summary>
    /// Gets the id of the channel to which the trace belongs.
    /// </summary>
    /// <value>A string id representing the channel's id</value>
    public string ChannelId {
      get { return channelId; }
    }

    /// <summary>
    /// Gets or sets the color to be applied on the channels 
    /// </summary>
    /// <value>A color</value>
    public Color Color { get; set; }

    /// <summary>
    /// Initializes a new instance of the TraceEventArgs class.
    /// </summary>
    /// <param name="channelId">The id of the channel</param>
    /// <param name="traceId">The id of the trace</param>
    /// <param name="traceAge">The age of the trace</param>
    public TraceEventArgs (string channelId, string traceId, int traceAge) {
      // Arguments are stored as given, with no null or range checks; a handler may see a null
      // channel or trace id if the raiser passes one.
      this.channelId = channelId;
      this.traceId = traceId;
      this.traceAge = traceAge;
    }
  }
}

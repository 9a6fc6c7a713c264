/*
 * Turns raw color and status bytes into display state for a set of LEDs. The abstract LED base
 * stores an ID fixed at construction plus color, status, description and image properties, and its
 * UpdateLEDState maps the color byte. Each subclass overrides UpdateLEDState and calls the base
 * first so that Color is current. It then maps the status byte to a blink mode and a color-matched
 * image, and some subclasses also set a fixed description text. Bytes outside the handled cases
 * change nothing, so each property keeps whatever an earlier call left in it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CalveRen
{
    /// <summary>
    /// Class storing LED information to be displayed on Sketchview LED editor
    /// </summary>
    [Serializable]
    public abstract class LED
    {
        /// <summary>
        /// LED ID
        /// </summary>
        public UInt16 ID { get; set; }

        /// <summary>
        /// LED color
        /// </summary>
        public LEDColor Color { get; set; }

        /// <summary>
        /// LED status
        /// </summary>
        public LEDStatus Status { get; set; }

        /// <summary>
        /// LED Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// LED status image
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "imgage is an image")]
        public LEDImage Image { get; set; }

        /// <summary>
        /// Constructor of LED class
        /// </summary>
        /// <param name="id"></param>
        protected LED(UInt16 id)
        {
            // Only subclasses can call this protected constructor, and ID is the only value it
            // sets. Color, Status and Image hold their enum types' default values, and Description
            // is null until an update or a caller sets them.
            ID = id;
        }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public virtual void UpdateLEDState(Byte color, Byte status)
        {
            // The status argument is not read in the base. Every override handles it after this
            // call has set Color.
            switch (color)
            {
                // A color byte of 4 or more matches no case, so Color keeps its previous value.
                // For example, a Red LED updated with color 7 stays Red, and its next image is
                // still chosen from Red.
                default:
                    break;
                // Color 0 sets No, which none of the image tests in the overrides match.
                case 0:
                    Color = LEDColor.No;
                    break;
                case 1:
                    Color = LEDColor.Green;
                    break;
                case 2:
                    Color = LEDColor.Yellow;
                    break;
                case 3:
                    Color = LEDColor.Red;
                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 200 information
    /// </summary>
    [Serializable]
    public class LED200 : LED
    {
        ///<summary>
        ///Constructor of safety mode
        ///</summary>
        public LED200(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // This call must run before the status switch, because every image test below reads
            // Color. If the two were reversed, the image would follow the color from the previous
            // update.
            base.UpdateLEDState(color, status);

            // Status 0, 1 and 2 are handled. Status 3 and above fall to default and leave Status,
            // Image and Description exactly as they were.
            switch (status)
            {
                default:
                    break;
                // Turning off clears Status and Image but not Description, which keeps the text of
                // the last lit state.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Example: color 2 with status 1 gives Yellow, FixedOn, Safety Active and
                // YellowFixedOn.
                case 1:
                    Status = LEDStatus.FixedOn;
                    Description = "Safety Active";

                    // These three tests are exclusive because Color holds one value. With Color
                    // No, none of them matches and Image is left from the earlier update, while
                    // Status still changes.
                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;
                // Example: color 1 with status 2 gives Green, SlowBlink, Safety transition state
                // and GreenSlowBlink.
                case 2:
                    Status = LEDStatus.SlowBlink;
                    Description = "Safety transition state";

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 201 information
    /// </summary>
    [Serializable]
    public class LED201 : LED
    {
        ///<summary>
        ///Constructor of Communication
        ///</summary>
        public LED201(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // This runs first so the image tests see the updated Color. The color change happens
            // even when the status byte is ignored below.
            base.UpdateLEDState(color, status);

            // There is no default here and only status 0 and 2 are listed. Status 1, 3 or higher
            // therefore changes nothing beyond the color the base call set.
            switch (status)
            {
                // Description is not cleared here and keeps any earlier text.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Example: color 3 with status 2 gives Red, SlowBlink, Communication and
                // RedSlowBlink. Color 0 with status 2 gives SlowBlink with Image unchanged.
                case 2:
                    Status = LEDStatus.SlowBlink;
                    Description = "Communication";

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 202 information
    /// </summary>
    [Serializable]
    public class LED202 : LED
    {
        ///<summary>
        ///Constructor for fault
        ///</summary>
        public LED202(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // Color must be current before the status switch picks an image.
            base.UpdateLEDState(color, status);

            // Status 0 to 2 are handled. Status 3 and above fall to default and change nothing
            // here.
            switch (status)
            {
                default:
                    break;
                // Description is not cleared, so after Fault or Alarm it still reads that text
                // while Status and Image are No.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Description follows the status byte alone: fixed on is Fault whatever the color,
                // and slow blink is Alarm.
                case 1:
                    Status = LEDStatus.FixedOn;
                    Description = "Fault";

                    // Example: color 3 with status 1 gives Red, FixedOn, Fault and RedFixedOn.
                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;

                // Example: color 2 with status 2 gives Yellow, SlowBlink, Alarm and
                // YellowSlowBlink.
                case 2:
                    Status = LEDStatus.SlowBlink;
                    Description = "Alarm";

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 203 information
    /// </summary>
    [Serializable]
    public class LED203 : LED
    {
        ///<summary>
        ///Constructor of Communication
        ///</summary>
        public LED203(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // Sets Color first, because the image lookups in all three lit states below depend on
            // it.
            base.UpdateLEDState(color, status);

            // Among the subclasses that write Description, this is the only one that also handles
            // status 3. Bytes 4 and above fall to default.
            switch (status)
            {
                default:
                    break;
                // Off clears Status and Image, while Description keeps RUN, Ready or Acc/Dec from
                // the last lit state.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Example: color 1 with status 1 gives Green, FixedOn, RUN and GreenFixedOn.
                case 1:
                    Status = LEDStatus.FixedOn;
                    Description = "RUN";

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;

                // Example: color 2 with status 2 gives Yellow, SlowBlink, Ready and
                // YellowSlowBlink.
                case 2:
                    Status = LEDStatus.SlowBlink;
                    Description = "Ready";

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;

                // Status 3 is the quick-blink state. Example: color 3 with status 3 gives Red,
                // QuickBlink, Acc/Dec and RedQuickBlink.
                case 3:
                    Status = LEDStatus.QuickBlink;
                    Description = "Acc/Dec";

                    // With color 0 none of these tests match, so Status becomes QuickBlink while
                    // Image stays as before.
                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenQuickBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedQuickBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowQuickBlink;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 204 information
    /// </summary>
    [Serializable]
    public class LED204 : LED
    {
        ///<summary>
        ///Constructor of Communication
        ///</summary>
        public LED204(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // The base call comes first, so the image branches below use this update's color.
            base.UpdateLEDState(color, status);

            // Status 0 to 3 are handled with the same images as the class above, but Description
            // is never written. It stays null from construction unless a caller sets it.
            switch (status)
            {
                default:
                    break;
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Example: color 2 with status 1 gives Yellow, FixedOn and YellowFixedOn.
                case 1:
                    Status = LEDStatus.FixedOn;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;

                // Example: color 3 with status 2 gives Red, SlowBlink and RedSlowBlink.
                case 2:
                    Status = LEDStatus.SlowBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;
                // Example: color 1 with status 3 gives Green, QuickBlink and GreenQuickBlink.
                // Status 4 would leave everything but Color unchanged.
                case 3:
                    Status = LEDStatus.QuickBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenQuickBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedQuickBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowQuickBlink;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 205 information
    /// </summary>
    [Serializable]
    public class LED205 : LED
    {
        ///<summary>
        ///Constructor of Communication
        ///</summary>
        public LED205(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // Color is set here first and read by each image test below.
            base.UpdateLEDState(color, status);

            // Uses the same mapping as LED204: status 0 to 3 are handled, no Description is
            // written, and higher bytes are ignored.
            switch (status)
            {
                default:
                    break;
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Example: color 0 with status 1 sets Color No and Status FixedOn but matches no
                // image test, so Image keeps its prior value.
                case 1:
                    Status = LEDStatus.FixedOn;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;

                // Example: color 2 with status 2 gives Yellow, SlowBlink and YellowSlowBlink.
                case 2:
                    Status = LEDStatus.SlowBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;
                // Example: color 1 with status 3 gives Green, QuickBlink and GreenQuickBlink.
                case 3:

                    Status = LEDStatus.QuickBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenQuickBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedQuickBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowQuickBlink;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 800 information
    /// </summary>
    [Serializable]
    public class LED800 : LED
    {
        ///<summary>
        ///Constructor of logic Led
        ///</summary>
        public LED800(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // Updates Color before the status switch reads it.
            base.UpdateLEDState(color, status);

            // Status 0 to 3 are handled the same way as in LED204 and LED205. Any other byte
            // leaves Status and Image unchanged.
            switch (status)
            {
                default:
                    break;
                // Off is the only state that sets Image without checking Color, so it applies even
                // when Color is No.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                case 1:
                    Status = LEDStatus.FixedOn;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;

                // Example: color 3 with status 2 gives Red, SlowBlink and RedSlowBlink.
                case 2:
                    Status = LEDStatus.SlowBlink;


                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;

                // Example: color 5 with status 3 keeps the previous Color. If that color was
                // Green, Image becomes GreenQuickBlink.
                case 3:

                    Status = LEDStatus.QuickBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenQuickBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedQuickBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowQuickBlink;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 801 information
    /// </summary>
    [Serializable]
    public class LED801 : LED
    {
        ///<summary>
        ///Constructor of logic Led
        ///</summary>
        public LED801(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // This call must stay ahead of the switch so the images reflect this update's color
            // byte.
            base.UpdateLEDState(color, status);

            // The status mapping is identical to LED800's, and Description is never touched.
            switch (status)
            {
                default:
                    break;
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Example: color 1 with status 1 gives Green, FixedOn and GreenFixedOn.
                case 1:
                    Status = LEDStatus.FixedOn;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;
                case 2:
                    Status = LEDStatus.SlowBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;
                // Example: color 2 with status 3 gives Yellow, QuickBlink and YellowQuickBlink.
                case 3:
                    Status = LEDStatus.QuickBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenQuickBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedQuickBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowQuickBlink;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 802 information
    /// </summary>
    [Serializable]
    public class LED802 : LED
    {
        ///<summary>
        ///Constructor of logic Led
        ///</summary>
        public LED802(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // Color is refreshed first. Without this call the images would stay tied to the last
            // color that was set.
            base.UpdateLEDState(color, status);

            // Handles the same four status values as LED800 and LED801, and ignores bytes 4 and
            // above.
            switch (status)
            {
                default:
                    break;
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Example: color 3 with status 1 gives Red, FixedOn and RedFixedOn.
                case 1:
                    Status = LEDStatus.FixedOn;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;

                case 2:
                    Status = LEDStatus.SlowBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;

                // Example: color 0 with status 3 gives Color No and Status QuickBlink, with Image
                // left as before.
                case 3:

                    Status = LEDStatus.QuickBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenQuickBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedQuickBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowQuickBlink;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Class storing LED 803 information
    /// </summary>
    [Serializable]
    public class LED803 : LED
    {
        ///<summary>
        ///Constructor of logic Led
        ///</summary>
        public LED803(UInt16 id)
            : base(id)
        { }

        /// <summary>
        /// Update LED state
        /// </summary>
        /// <param name="color">color</param>
        /// <param name="status">status</param>
        public override void UpdateLEDState(Byte color, Byte status)
        {
            // The base call comes first, as in every override in this file.
            base.UpdateLEDState(color, status);

            // Status 0 to 3 are handled as in LED800 to LED802. A status byte outside that range
            // changes only Color, through the base call, and only if the color byte is 0 to 3.
            switch (status)
            {
                default:
                    break;
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                // Example: color 2 with status 1 gives Yellow, FixedOn and YellowFixedOn.
                case 1:
                    Status = LEDStatus.FixedOn;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenFixedOn;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedFixedOn;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowFixedOn;
                    }

                    break;

                // Example: color 1 with status 2 gives Green, SlowBlink and GreenSlowBlink.
                case 2:
                    Status = LEDStatus.SlowBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenSlowBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedSlowBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowSlowBlink;
                    }

                    break;

                // Example: color 3 with status 3 gives Red, QuickBlink and RedQuickBlink. A later
                // status 0 then sets Status and Image to No while Color stays Red.
                case 3:
                    Status = LEDStatus.QuickBlink;

                    if (Color == LEDColor.Green)
                    {
                        Image = LEDImage.GreenQuickBlink;
                    }

                    if (Color == LEDColor.Red)
                    {
                        Image = LEDImage.RedQuickBlink;
                    }

                    if (Color == LEDColor.Yellow)
                    {
                        Image = LEDImage.YellowQuickBlink;
                    }

                    break;
            }
        }
    }
}

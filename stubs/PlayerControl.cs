// Stand-in for the media player's ActiveX control, for the example and the tests: it creates the
// native control object of playercontrol.c, raises its events, and takes the one step of the
// runtime that Mono lacks. It is not part of the library.
using System;
using System.Runtime.InteropServices;
namespace AXVLC.Stubs
{
    public sealed class PlayerControl
    {
        [DllImport("playercontrol")]
        private static extern IntPtr player_create();

        [DllImport("playercontrol")]
        private static extern int player_raise(IntPtr control, string name, string arg);

        private readonly IntPtr m_pControl;

        /// <summary>
        /// The control's COM object, as the host hands it to the runtime.
        /// </summary>
        public readonly object Control;

        public PlayerControl()
        {
            m_pControl = player_create();
            Control = Marshal.GetObjectForIUnknown(m_pControl);
        }

        /// <summary>
        /// Raises the event named name, with its argument as text, on every sink connected now;
        /// returns how many sinks it reached, -1 when the control has no such event.
        /// </summary>
        public int Raise(string name, string arg)
        {
            return player_raise(m_pControl, name, arg);
        }

        /// <summary>
        /// On Windows the runtime creates the provider that DVLCEvents_Event's ComEventInterface
        /// attribute names, with the control's COM object, when a handler is attached through the
        /// control. Mono does not, so this does it.
        /// </summary>
        public static DVLCEvents_Event Events(object control)
        {
            ComEventInterfaceAttribute aAttribute_ = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(DVLCEvents_Event), typeof(ComEventInterfaceAttribute));
            return (DVLCEvents_Event)Activator.CreateInstance(aAttribute_.EventProvider, control);
        }
    }
}

/*
 * Connects the player control's COM event interface to .NET events. A += or -= on DVLCEvents_Event
 * reaches DVLCEvents_EventProvider, whose explicit accessors hand it to the provider's add_ and
 * remove_ methods; as the tests show, every += opens a separate connection, whose sink holds just
 * that one handler together with the cookie its Advise returned. When the control fires an event
 * it calls the same method on every connected sink, and each sink forwards the call only if it
 * holds a handler for that event. Finalize, under a lock on the provider, unadvises every
 * remaining sink and releases the connection point.
 */
using System;
using System.Runtime.InteropServices;
namespace AXVLC
{
    /// <summary>
    /// Each delegate takes exactly the parameters of the like-named DVLCEvents method, an int,
    /// float or bool or nothing, so a sink can pass the control's value on unchanged.
    /// </summary>
    public delegate void DVLCEvents_MediaPlayerNothingSpecialEventHandler();
    public delegate void DVLCEvents_MediaPlayerOpeningEventHandler();
    public delegate void DVLCEvents_MediaPlayerBufferingEventHandler(int cache);
    public delegate void DVLCEvents_MediaPlayerPlayingEventHandler();
    public delegate void DVLCEvents_MediaPlayerPausedEventHandler();
    public delegate void DVLCEvents_MediaPlayerForwardEventHandler();
    public delegate void DVLCEvents_MediaPlayerBackwardEventHandler();
    public delegate void DVLCEvents_MediaPlayerEncounteredErrorEventHandler();
    public delegate void DVLCEvents_MediaPlayerEndReachedEventHandler();
    public delegate void DVLCEvents_MediaPlayerStoppedEventHandler();
    public delegate void DVLCEvents_MediaPlayerStopAsyncDoneEventHandler();
    public delegate void DVLCEvents_MediaPlayerTimeChangedEventHandler(int time);
    public delegate void DVLCEvents_MediaPlayerPositionChangedEventHandler(float position);
    public delegate void DVLCEvents_MediaPlayerSeekableChangedEventHandler(bool seekable);
    public delegate void DVLCEvents_MediaPlayerPausableChangedEventHandler(bool pausable);
    public delegate void DVLCEvents_MediaPlayerMediaChangedEventHandler();
    public delegate void DVLCEvents_MediaPlayerTitleChangedEventHandler(int title);
    public delegate void DVLCEvents_MediaPlayerLengthChangedEventHandler(int length);
    public delegate void DVLCEvents_MediaPlayerChapterChangedEventHandler(int chapter);
    public delegate void DVLCEvents_MediaPlayerVoutEventHandler(int count);
    public delegate void DVLCEvents_MediaPlayerMutedEventHandler();
    public delegate void DVLCEvents_MediaPlayerUnmutedEventHandler();
    public delegate void DVLCEvents_MediaPlayerAudioVolumeEventHandler(float volume);

    /// <summary>
    ///    The player's event interface: every sink that the provider hands to Advise implements it.
    /// </summary>
    [ComImport]
    [Guid("DF48072F-5EF8-434E-9B40-E2F3AE759B5F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DVLCEvents
    {
        /// <summary>
        /// The Guid above is this interface's IID, the identity COM knows it by, and
        /// InterfaceIsIDispatch makes it dispatch-only, so the control calls each of these methods
        /// on a sink through IDispatch rather than through a vtable.
        /// </summary>
        void MediaPlayerNothingSpecial();
        void MediaPlayerOpening();
        void MediaPlayerBuffering(int cache);
        void MediaPlayerPlaying();
        void MediaPlayerPaused();
        void MediaPlayerForward();
        void MediaPlayerBackward();
        void MediaPlayerEncounteredError();
        void MediaPlayerEndReached();
        void MediaPlayerStopped();
        void MediaPlayerStopAsyncDone();
        void MediaPlayerTimeChanged(int time);
        void MediaPlayerPositionChanged(float position);
        void MediaPlayerSeekableChanged(bool seekable);
        void MediaPlayerPausableChanged(bool pausable);
        void MediaPlayerMediaChanged();
        void MediaPlayerTitleChanged(int title);
        void MediaPlayerLengthChanged(int length);
        void MediaPlayerChapterChanged(int chapter);
        void MediaPlayerVout(int count);
        void MediaPlayerMuted();
        void MediaPlayerUnmuted();
        void MediaPlayerAudioVolume(float volume);
    }

    /// <summary>
    ///    The events of DVLCEvents as .NET events; the runtime hands them on to DVLCEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(DVLCEvents), typeof(DVLCEvents_EventProvider))]
    public interface DVLCEvents_Event
    {
        /// <summary>
        /// ComEventInterface above names DVLCEvents as the source interface and
        /// DVLCEvents_EventProvider as the class that implements these events, so a += here runs
        /// the provider's accessor. Attaching the same delegate twice counts as two subscriptions,
        /// not one.
        /// </summary>
        event DVLCEvents_MediaPlayerNothingSpecialEventHandler MediaPlayerNothingSpecial;
        event DVLCEvents_MediaPlayerOpeningEventHandler MediaPlayerOpening;
        event DVLCEvents_MediaPlayerBufferingEventHandler MediaPlayerBuffering;
        event DVLCEvents_MediaPlayerPlayingEventHandler MediaPlayerPlaying;
        event DVLCEvents_MediaPlayerPausedEventHandler MediaPlayerPaused;
        event DVLCEvents_MediaPlayerForwardEventHandler MediaPlayerForward;
        event DVLCEvents_MediaPlayerBackwardEventHandler MediaPlayerBackward;
        event DVLCEvents_MediaPlayerEncounteredErrorEventHandler MediaPlayerEncounteredError;
        event DVLCEvents_MediaPlayerEndReachedEventHandler MediaPlayerEndReached;
        event DVLCEvents_MediaPlayerStoppedEventHandler MediaPlayerStopped;
        event DVLCEvents_MediaPlayerStopAsyncDoneEventHandler MediaPlayerStopAsyncDone;
        event DVLCEvents_MediaPlayerTimeChangedEventHandler MediaPlayerTimeChanged;
        event DVLCEvents_MediaPlayerPositionChangedEventHandler MediaPlayerPositionChanged;
        event DVLCEvents_MediaPlayerSeekableChangedEventHandler MediaPlayerSeekableChanged;
        event DVLCEvents_MediaPlayerPausableChangedEventHandler MediaPlayerPausableChanged;
        event DVLCEvents_MediaPlayerMediaChangedEventHandler MediaPlayerMediaChanged;
        event DVLCEvents_MediaPlayerTitleChangedEventHandler MediaPlayerTitleChanged;
        event DVLCEvents_MediaPlayerLengthChangedEventHandler MediaPlayerLengthChanged;
        event DVLCEvents_MediaPlayerChapterChangedEventHandler MediaPlayerChapterChanged;
        event DVLCEvents_MediaPlayerVoutEventHandler MediaPlayerVout;
        event DVLCEvents_MediaPlayerMutedEventHandler MediaPlayerMuted;
        event DVLCEvents_MediaPlayerUnmutedEventHandler MediaPlayerUnmuted;
        event DVLCEvents_MediaPlayerAudioVolumeEventHandler MediaPlayerAudioVolume;
    }

    /// <summary>
    ///    The sink of one connection: it carries one handler of one event and the cookie of its Advise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class DVLCEvents_SinkHelper : DVLCEvents
    {
        /// <summary>
        /// The cookie the connection point returned from Advise for this sink. Finalize hands it
        /// back to Unadvise, and it is what tells this connection apart, since every sink
        /// implements the same interface.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// A sink fills just one of these delegate fields and leaves the rest null, which is why
        /// every method below tests its own field for null before calling.
        /// </summary>
        public DVLCEvents_MediaPlayerNothingSpecialEventHandler m_MediaPlayerNothingSpecialDelegate;
        public DVLCEvents_MediaPlayerOpeningEventHandler m_MediaPlayerOpeningDelegate;
        public DVLCEvents_MediaPlayerBufferingEventHandler m_MediaPlayerBufferingDelegate;
        public DVLCEvents_MediaPlayerPlayingEventHandler m_MediaPlayerPlayingDelegate;
        public DVLCEvents_MediaPlayerPausedEventHandler m_MediaPlayerPausedDelegate;
        public DVLCEvents_MediaPlayerForwardEventHandler m_MediaPlayerForwardDelegate;
        public DVLCEvents_MediaPlayerBackwardEventHandler m_MediaPlayerBackwardDelegate;
        public DVLCEvents_MediaPlayerEncounteredErrorEventHandler m_MediaPlayerEncounteredErrorDelegate;
        public DVLCEvents_MediaPlayerEndReachedEventHandler m_MediaPlayerEndReachedDelegate;
        public DVLCEvents_MediaPlayerStoppedEventHandler m_MediaPlayerStoppedDelegate;
        public DVLCEvents_MediaPlayerStopAsyncDoneEventHandler m_MediaPlayerStopAsyncDoneDelegate;
        public DVLCEvents_MediaPlayerTimeChangedEventHandler m_MediaPlayerTimeChangedDelegate;
        public DVLCEvents_MediaPlayerPositionChangedEventHandler m_MediaPlayerPositionChangedDelegate;
        public DVLCEvents_MediaPlayerSeekableChangedEventHandler m_MediaPlayerSeekableChangedDelegate;
        public DVLCEvents_MediaPlayerPausableChangedEventHandler m_MediaPlayerPausableChangedDelegate;
        public DVLCEvents_MediaPlayerMediaChangedEventHandler m_MediaPlayerMediaChangedDelegate;
        public DVLCEvents_MediaPlayerTitleChangedEventHandler m_MediaPlayerTitleChangedDelegate;
        public DVLCEvents_MediaPlayerLengthChangedEventHandler m_MediaPlayerLengthChangedDelegate;
        public DVLCEvents_MediaPlayerChapterChangedEventHandler m_MediaPlayerChapterChangedDelegate;
        public DVLCEvents_MediaPlayerVoutEventHandler m_MediaPlayerVoutDelegate;
        public DVLCEvents_MediaPlayerMutedEventHandler m_MediaPlayerMutedDelegate;
        public DVLCEvents_MediaPlayerUnmutedEventHandler m_MediaPlayerUnmutedDelegate;
        public DVLCEvents_MediaPlayerAudioVolumeEventHandler m_MediaPlayerAudioVolumeDelegate;

        /// <summary>
        /// The control calls this method on every connected sink, not only on the one made for this
        /// event: with all 23 events subscribed, a single raise reaches 23 sinks, yet the null test
        /// lets just one of them call a handler.
        /// </summary>
        public void MediaPlayerNothingSpecial()
        {
            if (null != m_MediaPlayerNothingSpecialDelegate)
                m_MediaPlayerNothingSpecialDelegate();
        }

        public void MediaPlayerOpening()
        {
            if (null != m_MediaPlayerOpeningDelegate)
                m_MediaPlayerOpeningDelegate();
        }

        /// <summary>
        /// The value is passed through exactly as the control delivered it; in the tests, Raise
        /// with "3" reaches the handler as cache 3.
        /// </summary>
        public void MediaPlayerBuffering(int cache)
        {
            if (null != m_MediaPlayerBufferingDelegate)
                m_MediaPlayerBufferingDelegate(cache);
        }

        public void MediaPlayerPlaying()
        {
            if (null != m_MediaPlayerPlayingDelegate)
                m_MediaPlayerPlayingDelegate();
        }

        public void MediaPlayerPaused()
        {
            if (null != m_MediaPlayerPausedDelegate)
                m_MediaPlayerPausedDelegate();
        }

        public void MediaPlayerForward()
        {
            if (null != m_MediaPlayerForwardDelegate)
                m_MediaPlayerForwardDelegate();
        }

        public void MediaPlayerBackward()
        {
            if (null != m_MediaPlayerBackwardDelegate)
                m_MediaPlayerBackwardDelegate();
        }

        public void MediaPlayerEncounteredError()
        {
            if (null != m_MediaPlayerEncounteredErrorDelegate)
                m_MediaPlayerEncounteredErrorDelegate();
        }

        public void MediaPlayerEndReached()
        {
            if (null != m_MediaPlayerEndReachedDelegate)
                m_MediaPlayerEndReachedDelegate();
        }

        public void MediaPlayerStopped()
        {
            if (null != m_MediaPlayerStoppedDelegate)
                m_MediaPlayerStoppedDelegate();
        }

        public void MediaPlayerStopAsyncDone()
        {
            if (null != m_MediaPlayerStopAsyncDoneDelegate)
                m_MediaPlayerStopAsyncDoneDelegate();
        }

        /// <summary>
        /// The time value goes to the handler as received, with no range check; the tests raise
        /// 1500 and read back 1500.
        /// </summary>
        public void MediaPlayerTimeChanged(int time)
        {
            if (null != m_MediaPlayerTimeChangedDelegate)
                m_MediaPlayerTimeChangedDelegate(time);
        }

        /// <summary>
        /// A float position, such as 0.25 in the tests, is forwarded as received, with no clamping
        /// to any range here.
        /// </summary>
        public void MediaPlayerPositionChanged(float position)
        {
            if (null != m_MediaPlayerPositionChangedDelegate)
                m_MediaPlayerPositionChangedDelegate(position);
        }

        /// <summary>
        /// The bool is forwarded as is; a handler that appends it to a string sees True or False.
        /// </summary>
        public void MediaPlayerSeekableChanged(bool seekable)
        {
            if (null != m_MediaPlayerSeekableChangedDelegate)
                m_MediaPlayerSeekableChangedDelegate(seekable);
        }

        public void MediaPlayerPausableChanged(bool pausable)
        {
            if (null != m_MediaPlayerPausableChangedDelegate)
                m_MediaPlayerPausableChangedDelegate(pausable);
        }

        public void MediaPlayerMediaChanged()
        {
            if (null != m_MediaPlayerMediaChangedDelegate)
                m_MediaPlayerMediaChangedDelegate();
        }

        public void MediaPlayerTitleChanged(int title)
        {
            if (null != m_MediaPlayerTitleChangedDelegate)
                m_MediaPlayerTitleChangedDelegate(title);
        }

        public void MediaPlayerLengthChanged(int length)
        {
            if (null != m_MediaPlayerLengthChangedDelegate)
                m_MediaPlayerLengthChangedDelegate(length);
        }

        public void MediaPlayerChapterChanged(int chapter)
        {
            if (null != m_MediaPlayerChapterChangedDelegate)
                m_MediaPlayerChapterChangedDelegate(chapter);
        }

        /// <summary>
        /// The count is forwarded unchanged, so whatever int the control reports, including zero,
        /// reaches the handler.
        /// </summary>
        public void MediaPlayerVout(int count)
        {
            if (null != m_MediaPlayerVoutDelegate)
                m_MediaPlayerVoutDelegate(count);
        }

        public void MediaPlayerMuted()
        {
            if (null != m_MediaPlayerMutedDelegate)
                m_MediaPlayerMutedDelegate();
        }

        public void MediaPlayerUnmuted()
        {
            if (null != m_MediaPlayerUnmutedDelegate)
                m_MediaPlayerUnmutedDelegate();
        }

        /// <summary>
        /// The volume float is forwarded unchanged; the tests raise 0.75 and read back 0.75.
        /// </summary>
        public void MediaPlayerAudioVolume(float volume)
        {
            if (null != m_MediaPlayerAudioVolumeDelegate)
                m_MediaPlayerAudioVolumeDelegate(volume);
        }
    }

    internal sealed partial class DVLCEvents_EventProvider
    {
        /// <summary>
        /// The accessors are explicit interface implementations, so these events can only be
        /// reached through a DVLCEvents_Event reference, as Program and the tests use; each += and
        /// -= is handed to the provider's add_ or remove_ method for the same event.
        /// </summary>
        event AXVLC.DVLCEvents_MediaPlayerNothingSpecialEventHandler AXVLC.DVLCEvents_Event.MediaPlayerNothingSpecial
        {
            add { add_MediaPlayerNothingSpecial(value); }
            remove { remove_MediaPlayerNothingSpecial(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerOpeningEventHandler AXVLC.DVLCEvents_Event.MediaPlayerOpening
        {
            add { add_MediaPlayerOpening(value); }
            remove { remove_MediaPlayerOpening(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerBufferingEventHandler AXVLC.DVLCEvents_Event.MediaPlayerBuffering
        {
            add { add_MediaPlayerBuffering(value); }
            remove { remove_MediaPlayerBuffering(value); }
        }

        /// <summary>
        /// As the tests show, a -= of a delegate that was never attached, or of one already
        /// removed, changes nothing, and a += after the last connection was dropped connects again.
        /// </summary>
        event AXVLC.DVLCEvents_MediaPlayerPlayingEventHandler AXVLC.DVLCEvents_Event.MediaPlayerPlaying
        {
            add { add_MediaPlayerPlaying(value); }
            remove { remove_MediaPlayerPlaying(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerPausedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerPaused
        {
            add { add_MediaPlayerPaused(value); }
            remove { remove_MediaPlayerPaused(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerForwardEventHandler AXVLC.DVLCEvents_Event.MediaPlayerForward
        {
            add { add_MediaPlayerForward(value); }
            remove { remove_MediaPlayerForward(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerBackwardEventHandler AXVLC.DVLCEvents_Event.MediaPlayerBackward
        {
            add { add_MediaPlayerBackward(value); }
            remove { remove_MediaPlayerBackward(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerEncounteredErrorEventHandler AXVLC.DVLCEvents_Event.MediaPlayerEncounteredError
        {
            add { add_MediaPlayerEncounteredError(value); }
            remove { remove_MediaPlayerEncounteredError(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerEndReachedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerEndReached
        {
            add { add_MediaPlayerEndReached(value); }
            remove { remove_MediaPlayerEndReached(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerStoppedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerStopped
        {
            add { add_MediaPlayerStopped(value); }
            remove { remove_MediaPlayerStopped(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerStopAsyncDoneEventHandler AXVLC.DVLCEvents_Event.MediaPlayerStopAsyncDone
        {
            add { add_MediaPlayerStopAsyncDone(value); }
            remove { remove_MediaPlayerStopAsyncDone(value); }
        }

        /// <summary>
        /// Attaching the same delegate twice yields two connections, and each -= then removes just
        /// one of them; in the tests three attaches reach three sinks, and two removals of the
        /// repeated handler leave one.
        /// </summary>
        event AXVLC.DVLCEvents_MediaPlayerTimeChangedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerTimeChanged
        {
            add { add_MediaPlayerTimeChanged(value); }
            remove { remove_MediaPlayerTimeChanged(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerPositionChangedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerPositionChanged
        {
            add { add_MediaPlayerPositionChanged(value); }
            remove { remove_MediaPlayerPositionChanged(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerSeekableChangedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerSeekableChanged
        {
            add { add_MediaPlayerSeekableChanged(value); }
            remove { remove_MediaPlayerSeekableChanged(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerPausableChangedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerPausableChanged
        {
            add { add_MediaPlayerPausableChanged(value); }
            remove { remove_MediaPlayerPausableChanged(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerMediaChangedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerMediaChanged
        {
            add { add_MediaPlayerMediaChanged(value); }
            remove { remove_MediaPlayerMediaChanged(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerTitleChangedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerTitleChanged
        {
            add { add_MediaPlayerTitleChanged(value); }
            remove { remove_MediaPlayerTitleChanged(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerLengthChangedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerLengthChanged
        {
            add { add_MediaPlayerLengthChanged(value); }
            remove { remove_MediaPlayerLengthChanged(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerChapterChangedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerChapterChanged
        {
            add { add_MediaPlayerChapterChanged(value); }
            remove { remove_MediaPlayerChapterChanged(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerVoutEventHandler AXVLC.DVLCEvents_Event.MediaPlayerVout
        {
            add { add_MediaPlayerVout(value); }
            remove { remove_MediaPlayerVout(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerMutedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerMuted
        {
            add { add_MediaPlayerMuted(value); }
            remove { remove_MediaPlayerMuted(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerUnmutedEventHandler AXVLC.DVLCEvents_Event.MediaPlayerUnmuted
        {
            add { add_MediaPlayerUnmuted(value); }
            remove { remove_MediaPlayerUnmuted(value); }
        }

        event AXVLC.DVLCEvents_MediaPlayerAudioVolumeEventHandler AXVLC.DVLCEvents_Event.MediaPlayerAudioVolume
        {
            add { add_MediaPlayerAudioVolume(value); }
            remove { remove_MediaPlayerAudioVolume(value); }
        }

        /// <summary>
        /// Drops every connection still held: each sink is unadvised by its cookie and the connection
        /// point is released, which leaves the provider unconnected, as the last remove_ does.
        /// </summary>
        public void Finalize()
        {
            // Entering the monitor on the provider itself serialises this teardown with any other
            // code that locks on this same instance.
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null connection point means the provider holds no connection, so calling this
                // again does nothing, since the block below sets the field to null.
                if (null != m_ConnectionPoint)
                {
                    // Each sink is unadvised by the cookie stored when it connected; this has to
                    // happen before the release below, because Unadvise is called on the
                    // connection point itself.
                    foreach (DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                    // ReleaseComObject drops the runtime wrapper's reference to the COM connection
                    // point, and the field is cleared right after, so nothing here reaches the
                    // released wrapper again.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // Clearing the sink list along with the connection point keeps the two in
                    // step: afterwards the provider holds neither.
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                // Exit sits in finally so that the lock is released even if Unadvise or
                // ReleaseComObject throws.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}

/*
 * Checks the event provider against the control by subscribing handlers, raising events through
 * the control's Raise and comparing both the number of sinks each raise reached and the calls
 * recorded in m_aCalls. Together the tests pin down the provider's rules: one connection per
 * attach, one connection dropped per detach with unknown delegates ignored, reconnection after the
 * last detach, Dispose cutting every sink, and refusal of an object with no connection points.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AXVLC.Stubs;
using Xunit;
namespace AXVLC.Tests
{
    public class EventProviderTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test starts with its
        /// own control and an empty call list.
        /// </summary>
        private readonly PlayerControl m_PlayerControl = new PlayerControl();
        private readonly List<string> m_aCalls = new List<string>();

        private DVLCEvents_Event Events()
        {
            return PlayerControl.Events(m_PlayerControl.Control);
        }

        [Fact]
        public void EveryHandlerReceivesItsOwnEventWithTheControlsArgument()
        {
            DVLCEvents_Event aEvents_ = Events();
            aEvents_.MediaPlayerNothingSpecial += () => m_aCalls.Add("NothingSpecial");
            aEvents_.MediaPlayerOpening += () => m_aCalls.Add("Opening");
            aEvents_.MediaPlayerBuffering += cache => m_aCalls.Add("Buffering " + cache);
            aEvents_.MediaPlayerPlaying += () => m_aCalls.Add("Playing");
            aEvents_.MediaPlayerPaused += () => m_aCalls.Add("Paused");
            aEvents_.MediaPlayerForward += () => m_aCalls.Add("Forward");
            aEvents_.MediaPlayerBackward += () => m_aCalls.Add("Backward");
            aEvents_.MediaPlayerEncounteredError += () => m_aCalls.Add("EncounteredError");
            aEvents_.MediaPlayerEndReached += () => m_aCalls.Add("EndReached");
            aEvents_.MediaPlayerStopped += () => m_aCalls.Add("Stopped");
            aEvents_.MediaPlayerStopAsyncDone += () => m_aCalls.Add("StopAsyncDone");
            aEvents_.MediaPlayerTimeChanged += time => m_aCalls.Add("TimeChanged " + time);
            aEvents_.MediaPlayerPositionChanged += position => m_aCalls.Add("PositionChanged " + position);
            aEvents_.MediaPlayerSeekableChanged += seekable => m_aCalls.Add("SeekableChanged " + seekable);
            aEvents_.MediaPlayerPausableChanged += pausable => m_aCalls.Add("PausableChanged " + pausable);
            aEvents_.MediaPlayerMediaChanged += () => m_aCalls.Add("MediaChanged");
            aEvents_.MediaPlayerTitleChanged += title => m_aCalls.Add("TitleChanged " + title);
            aEvents_.MediaPlayerLengthChanged += length => m_aCalls.Add("LengthChanged " + length);
            aEvents_.MediaPlayerChapterChanged += chapter => m_aCalls.Add("ChapterChanged " + chapter);
            aEvents_.MediaPlayerVout += count => m_aCalls.Add("Vout " + count);
            aEvents_.MediaPlayerMuted += () => m_aCalls.Add("Muted");
            aEvents_.MediaPlayerUnmuted += () => m_aCalls.Add("Unmuted");
            aEvents_.MediaPlayerAudioVolume += volume => m_aCalls.Add("AudioVolume " + volume);

            string[] aExpected_ =
            {
                "NothingSpecial", "Opening", "Buffering 3", "Playing", "Paused", "Forward", "Backward",
                "EncounteredError", "EndReached", "Stopped", "StopAsyncDone", "TimeChanged 1500",
                "PositionChanged 0.25", "SeekableChanged True", "PausableChanged False", "MediaChanged",
                "TitleChanged 4", "LengthChanged 90000", "ChapterChanged -2", "Vout 1", "Muted", "Unmuted",
                "AudioVolume 0.75",
            };
            foreach (string aCall_ in aExpected_)
            {
                // Splitting on the space gives the event's name suffix and its argument, which is
                // lowercased before it goes to Raise while the expected text keeps the handler's
                // own formatting: "SeekableChanged True" raises MediaPlayerSeekableChanged with
                // "true" and must come back as "True".
                string[] aParts_ = aCall_.Split(' ');
                // Every handler has its own connection, so the control reaches all 23 sinks.
                Assert.Equal(23, m_PlayerControl.Raise("MediaPlayer" + aParts_[0], aParts_.Length > 1 ? aParts_[1].ToLowerInvariant() : null));
            }
            // Comparing the whole list shows that each handler ran exactly once and in raise
            // order, even though every raise reached 23 sinks.
            Assert.Equal(aExpected_, m_aCalls);
        }

        [Fact]
        public void EachAttachIsAConnectionOfItsOwn()
        {
            DVLCEvents_Event aEvents_ = Events();
            DVLCEvents_MediaPlayerTimeChangedEventHandler aHandler_ = time => m_aCalls.Add("once " + time);
            aEvents_.MediaPlayerTimeChanged += aHandler_;
            aEvents_.MediaPlayerTimeChanged += time => m_aCalls.Add("other " + time);
            aEvents_.MediaPlayerTimeChanged += aHandler_;

            // Three attaches, two of them with the same delegate, give three connections, so Raise
            // reaches three sinks and "once 1" is recorded twice.
            Assert.Equal(3, m_PlayerControl.Raise("MediaPlayerTimeChanged", "1"));
            aEvents_.MediaPlayerTimeChanged -= aHandler_;
            // One -= removes only one of aHandler_'s two connections; the second -= removes the
            // other, leaving just the anonymous handler.
            Assert.Equal(2, m_PlayerControl.Raise("MediaPlayerTimeChanged", "2"));
            aEvents_.MediaPlayerTimeChanged -= aHandler_;
            Assert.Equal(1, m_PlayerControl.Raise("MediaPlayerTimeChanged", "3"));
            Assert.Equal(new[] { "once 1", "other 1", "once 1", "other 2", "once 2", "other 3" }, m_aCalls);
        }

        [Fact]
        public void RemovingOneHandlerKeepsTheOthersAndTheLastReleasesTheConnectionPoint()
        {
            DVLCEvents_Event aEvents_ = Events();
            DVLCEvents_MediaPlayerPlayingEventHandler aPlaying_ = () => m_aCalls.Add("Playing");
            DVLCEvents_MediaPlayerPausedEventHandler aPaused_ = () => m_aCalls.Add("Paused");
            // Removing before anything is attached must be harmless, as must the removal of a
            // fresh lambda below, which matches no attached delegate.
            aEvents_.MediaPlayerPlaying -= aPlaying_;
            aEvents_.MediaPlayerPlaying += aPlaying_;
            aEvents_.MediaPlayerPaused += aPaused_;

            aEvents_.MediaPlayerPlaying -= aPlaying_;
            aEvents_.MediaPlayerPlaying -= () => m_aCalls.Add("never attached");
            Assert.Equal(1, m_PlayerControl.Raise("MediaPlayerPlaying", null));
            Assert.Equal(1, m_PlayerControl.Raise("MediaPlayerPaused", null));

            aEvents_.MediaPlayerPaused -= aPaused_;
            // Once the last handler is gone the raise reaches no sink, and removing it again from
            // the now unconnected provider is still harmless.
            Assert.Equal(0, m_PlayerControl.Raise("MediaPlayerPaused", null));
            aEvents_.MediaPlayerPaused -= aPaused_;

            aEvents_.MediaPlayerPlaying += aPlaying_;
            // Attaching after everything was removed connects again, so the control reaches one
            // sink.
            Assert.Equal(1, m_PlayerControl.Raise("MediaPlayerPlaying", null));
            Assert.Equal(new[] { "Paused", "Playing" }, m_aCalls);
        }

        [Fact]
        public void DisposeDisconnectsEverySink()
        {
            DVLCEvents_Event aEvents_ = Events();
            aEvents_.MediaPlayerMuted += () => m_aCalls.Add("Muted");
            aEvents_.MediaPlayerVout += count => m_aCalls.Add("Vout");

            ((IDisposable)aEvents_).Dispose();
            ((IDisposable)Events()).Dispose();

            // After Dispose neither sink is reached and no handler runs; the second Dispose,
            // through another Events() call, must also pass without throwing.
            Assert.Equal(0, m_PlayerControl.Raise("MediaPlayerMuted", null));
            Assert.Equal(0, m_PlayerControl.Raise("MediaPlayerVout", "1"));
            Assert.Empty(m_aCalls);
        }

        [Fact]
        public void AnObjectWithoutConnectionPointsIsRefused()
        {
            // PlayerControl.Events is handed a plain object with no connection points, and the
            // refusal surfaces as an InvalidCastException wrapped in the TargetInvocationException
            // that reflection throws around a failing invoked member.
            TargetInvocationException aException_ = Assert.Throws<TargetInvocationException>(() => PlayerControl.Events(new object()));
            Assert.IsType<InvalidCastException>(aException_.InnerException);
        }
    }
}

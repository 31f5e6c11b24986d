/*
 * Subscribes a console-printing handler to each of the player's 23 events, then turns every
 * command-line argument into a call to the control's Raise. A raised event travels from the
 * control to the sink holding the matching handler, which prints the event name and, for events
 * that carry one, its value. Unknown names are reported instead, and disposal at the end drops
 * every connection the subscriptions opened.
 */
using System;
using AXVLC.Stubs;
namespace AXVLC.Example
{
    /// <summary>
    ///    Attaches a handler to each of the control's events, raises through the stand-in control the
    ///    events named on the command line (Name or Name=argument), then disposes the provider.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            PlayerControl aPlayerControl_ = new PlayerControl();
            // Every += below goes through this provider and, as the tests show, opens a connection
            // of its own, so one raised event reaches all 23 sinks but prints only one line.
            DVLCEvents_Event aEvents_ = PlayerControl.Events(aPlayerControl_.Control);

            aEvents_.MediaPlayerNothingSpecial += () => Console.WriteLine("MediaPlayerNothingSpecial");
            aEvents_.MediaPlayerOpening += () => Console.WriteLine("MediaPlayerOpening");
            aEvents_.MediaPlayerBuffering += cache => Console.WriteLine("MediaPlayerBuffering " + cache);
            aEvents_.MediaPlayerPlaying += () => Console.WriteLine("MediaPlayerPlaying");
            aEvents_.MediaPlayerPaused += () => Console.WriteLine("MediaPlayerPaused");
            aEvents_.MediaPlayerForward += () => Console.WriteLine("MediaPlayerForward");
            aEvents_.MediaPlayerBackward += () => Console.WriteLine("MediaPlayerBackward");
            aEvents_.MediaPlayerEncounteredError += () => Console.WriteLine("MediaPlayerEncounteredError");
            aEvents_.MediaPlayerEndReached += () => Console.WriteLine("MediaPlayerEndReached");
            aEvents_.MediaPlayerStopped += () => Console.WriteLine("MediaPlayerStopped");
            aEvents_.MediaPlayerStopAsyncDone += () => Console.WriteLine("MediaPlayerStopAsyncDone");
            aEvents_.MediaPlayerTimeChanged += time => Console.WriteLine("MediaPlayerTimeChanged " + time);
            // The + on a float or bool formats the value with ToString, so a position prints by
            // the current culture and a bool prints as True or False.
            aEvents_.MediaPlayerPositionChanged += position => Console.WriteLine("MediaPlayerPositionChanged " + position);
            aEvents_.MediaPlayerSeekableChanged += seekable => Console.WriteLine("MediaPlayerSeekableChanged " + seekable);
            aEvents_.MediaPlayerPausableChanged += pausable => Console.WriteLine("MediaPlayerPausableChanged " + pausable);
            aEvents_.MediaPlayerMediaChanged += () => Console.WriteLine("MediaPlayerMediaChanged");
            aEvents_.MediaPlayerTitleChanged += title => Console.WriteLine("MediaPlayerTitleChanged " + title);
            aEvents_.MediaPlayerLengthChanged += length => Console.WriteLine("MediaPlayerLengthChanged " + length);
            aEvents_.MediaPlayerChapterChanged += chapter => Console.WriteLine("MediaPlayerChapterChanged " + chapter);
            aEvents_.MediaPlayerVout += count => Console.WriteLine("MediaPlayerVout " + count);
            aEvents_.MediaPlayerMuted += () => Console.WriteLine("MediaPlayerMuted");
            aEvents_.MediaPlayerUnmuted += () => Console.WriteLine("MediaPlayerUnmuted");
            aEvents_.MediaPlayerAudioVolume += volume => Console.WriteLine("MediaPlayerAudioVolume " + volume);

            foreach (string aArg_ in args)
            {
                // Splitting into at most two parts keeps any later '=' in the argument:
                // "MediaPlayerBuffering=3" gives the name and "3", "A=b=c" gives "A" and "b=c",
                // and a bare name yields one part, so null is passed as the argument.
                string[] aParts_ = aArg_.Split(new char[] { '=' }, 2);
                // Raise returns the count of sinks it reached, and only a negative count is read
                // as an unknown name; zero, a known event that nobody listens to, prints nothing.
                if (aPlayerControl_.Raise(aParts_[0], aParts_.Length > 1 ? aParts_[1] : null) < 0)
                    Console.WriteLine(aParts_[0] + ": the control has no such event");
            }

            ((IDisposable)aEvents_).Dispose();
        }
    }
}

/*
 * Connects .NET event subscriptions to COM connection-point advisories on the object passed to the
 * constructor, which must expose IConnectionPointContainer. Each add_ method finds the connection
 * point through Init when none is held, creates one sink helper per handler, calls Advise, and
 * stores the returned cookie with the handler in a shared list. Each remove_ method finds the
 * first helper whose field for that event equals the handler, removes it and calls Unadvise with
 * its cookie. When that helper was the last entry for any event, the connection point is released
 * and both fields are cleared, so a later add starts over. Every add_ and remove_ method locks on
 * the instance, and Dispose runs Finalize and then suppresses finalization.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace AXVLC
{

    /// <summary>
    ///    Manages the subscribers of the events raised through the player's connection point.
    /// </summary>
    /// <remarks>
    ///     Client code must implement IDisposable and call Dispose():
    ///     Dispose() calls Finalize() to make sure the all important Unadvise() happens in any case.
    /// </remarks>
    internal sealed partial class DVLCEvents_EventProvider :
        DVLCEvents_Event,
        IDisposable
    {
        /// <summary>
        /// Set from the constructor argument and kept for the life of the provider. Init asks it
        /// for the connection point again whenever m_ConnectionPoint has been reset to null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add_ call, across all event kinds, in subscription
        /// order. Init creates it and the last removal sets it to null, so remove_ methods test it
        /// for null before use.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The connection point every helper is advised on. It is null before the first add_ call
        /// and again after the last subscriber leaves; add_ methods test this null to decide
        /// whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        //  None of the methods should be virtual ... this is a sealed class.

        private void Init()
        {


            // Init finds the connection point and starts a fresh helper list. It is called only
            // from add_ methods while the instance lock is held, and only when m_ConnectionPoint
            // is null.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint aConnectionPoint_;
            // The interface identifier that FindConnectionPoint looks up, built from a fixed
            // sixteen-byte array in the layout that the Guid(byte[]) constructor reads.
            Guid MyGUID = new Guid(new Byte[] 
    			{
    			47, 7, 72, 223, 248, 
    			94, 78, 67, 155, 64, 
    			226, 243, 174, 117, 
    			155, 95});
            // If the container does not offer this interface, the interop call throws.
            // m_ConnectionPoint then stays null, the calling add_ method never reaches Advise, and
            // the next add_ call tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(
                ref MyGUID, out aConnectionPoint_);
            // Assigned only after the lookup returns, so a failed lookup never leaves this field
            // half set.
            m_ConnectionPoint = aConnectionPoint_;


            // The add_ and remove_ methods leave the list null whenever the connection point is
            // null, so this new list replaces no live helpers.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes a handler by advising a new sink helper on the connection point. Adding the
        /// same delegate twice creates two helpers with two cookies, and it takes two remove calls
        /// to detach both.
        /// </summary>
        public void add_MediaPlayerNothingSpecial(AXVLC.DVLCEvents_MediaPlayerNothingSpecialEventHandler a)
        {
            // The lock object is the provider itself, and every add_ and remove_ method takes it.
            // Init, Advise and the list update therefore happen as one step with respect to other
            // subscribers.
            System.Threading.Monitor.Enter(this);
            try
            {
                // This starts the setup lazily. The test is true on the first subscription and
                // again after the last subscriber has been removed.
                if (null == m_ConnectionPoint)
                    Init();

                // Each handler gets its own helper object, and the connection point calls into
                // that object. Only this event's delegate field is assigned on it below.
                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Advise registers the helper with the COM object and returns a cookie. If Advise
                // throws, nothing has been added to the list, and the finally block still releases
                // the lock.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                // Unadvise accepts only this cookie, so it is stored with the helper for the
                // matching remove_ call to find.
                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                // remove_MediaPlayerNothingSpecial compares handlers against this field to locate
                // the helper.
                aDVLCEvents_SinkHelper_.m_MediaPlayerNothingSpecialDelegate = a;
                // New helpers go at the end, so list order is subscription order. That order
                // decides which duplicate a later remove_ call detaches first.
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                // Runs on normal exit and also when Init or Advise throws, so the lock is released
                // in both cases.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes by scanning the shared list for the first helper whose NothingSpecial
        /// delegate equals the argument. Delegate equality compares target and method, so a new
        /// delegate wrapping the same method on the same object also matches. A handler that is not
        /// found, or a provider with no subscribers, is a silent no-op.
        /// </summary>
        public void remove_MediaPlayerNothingSpecial(AXVLC.DVLCEvents_MediaPlayerNothingSpecialEventHandler a)
        {
            // Takes the same lock as the add_ methods, so the scan never sees a list that is half
            // updated by another subscriber.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null means no subscriptions exist, either because none were ever added or
                // because the last one was removed.
                if (null != m_aEventSinkHelpers)
                {
                    // The count is read before removal and covers helpers for all events. It also
                    // bounds the loop, which works because the loop returns right after its single
                    // RemoveAt.
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        // Helpers created for other events do not have this field set by their
                        // add_ method, so the null test skips them before Equals is reached.
                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerNothingSpecialDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerNothingSpecialDelegate.Equals(a)))
                        {
                            // Index n is still valid here, because nothing else changes the list
                            // while the lock is held.
                            m_aEventSinkHelpers.RemoveAt(n);
                            // Tells the COM object to stop calling this helper, using the cookie
                            // stored by the matching add_ call.
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // nCount_ was read before RemoveAt, so a value of 1 means the list is
                            // now empty. Example: list [A for Playing, B for Paused]; removing B
                            // gives nCount_ = 2 and keeps the connection point, and then removing
                            // A gives nCount_ = 1 and reaches the release.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                // Clearing both fields makes the next add_ call run Init and look
                                // up a fresh connection point.
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed. Example: add H, add H, remove H
                            // leaves the second helper for H still advised, and a second remove H
                            // detaches it.
                            return;
                        }
                    }
                }
            }
            finally
            {
                // Releases the lock on every path, including the early return after a match and
                // any exception from Unadvise.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same subscription steps as the NothingSpecial case, storing the handler in
        /// the Opening field of a fresh helper.
        /// </summary>
        public void add_MediaPlayerOpening(AXVLC.DVLCEvents_MediaPlayerOpeningEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // After a complete unsubscribe this is null again. Subscribing here then runs Init
                // again, even if other events were subscribed earlier and later removed.
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Each Advise creates a separate COM connection, so N handlers subscribed across
                // any events give N connections, not one shared sink.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                // Only the Opening field is set, so this helper is found only by
                // remove_MediaPlayerOpening.
                aDVLCEvents_SinkHelper_.m_MediaPlayerOpeningDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Checks only the Opening field, so a helper added for another event never matches here.
        /// </summary>
        public void remove_MediaPlayerOpening(AXVLC.DVLCEvents_MediaPlayerOpeningEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerOpeningDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerOpeningDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // The count spans every event, so the connection point outlives the
                            // last Opening subscriber whenever any other event still has a
                            // subscriber.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A null handler still produces an advised helper whose Buffering field is null.
        /// remove_MediaPlayerBuffering skips helpers with a null field, so that helper remains in
        /// the list.
        /// </summary>
        public void add_MediaPlayerBuffering(AXVLC.DVLCEvents_MediaPlayerBufferingEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Calls Advise on the field, which Init has just set when it was null, so the code
                // relies on the order of the test and the call above.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerBufferingDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_MediaPlayerBuffering(AXVLC.DVLCEvents_MediaPlayerBufferingEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // When the list is null, the method goes straight to the finally block and never
                // touches m_ConnectionPoint.
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerBufferingDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerBufferingDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // The release comes after Unadvise, so the COM object is told to drop
                            // the helper while this interface reference is still held.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a Playing handler under the instance lock. Any other code that locks this
        /// same provider object competes with these calls.
        /// </summary>
        public void add_MediaPlayerPlaying(AXVLC.DVLCEvents_MediaPlayerPlayingEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                // One helper per call keeps each cookie paired with exactly one handler, which
                // lets a remove_ call Unadvise a single subscriber.
                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerPlayingDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// This is a linear scan over all helpers, so its cost grows with the total number of
        /// subscriptions across every event.
        /// </summary>
        public void remove_MediaPlayerPlaying(AXVLC.DVLCEvents_MediaPlayerPlayingEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerPlayingDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerPlayingDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                // ReleaseComObject above drops this wrapper's reference to the
                                // connection point, and clearing the field keeps later calls from
                                // using the released wrapper.
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a Paused handler, running Init first whenever no connection point is currently
        /// held.
        /// </summary>
        public void add_MediaPlayerPaused(AXVLC.DVLCEvents_MediaPlayerPausedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // The cookie comes back through the out parameter, so the zero written on the line
                // above is overwritten.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerPausedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches the earliest-added helper whose Paused delegate equals the argument; any later
        /// duplicates are left advised.
        /// </summary>
        public void remove_MediaPlayerPaused(AXVLC.DVLCEvents_MediaPlayerPausedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        // Equals is called on the stored delegate, not the argument, so a null
                        // argument reaches this point without throwing and matches nothing.
                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerPausedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerPausedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // True only when this helper was the single entry in the list,
                            // whichever event it served.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a Forward subscriber following the same pattern: lazy Init, then a new helper, then
        /// Advise, then the list update.
        /// </summary>
        public void add_MediaPlayerForward(AXVLC.DVLCEvents_MediaPlayerForwardEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Because the lock is held, the cookie and list entry for this handler are
                // recorded before any other thread can add or remove.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerForwardDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one Forward subscription, or does nothing if the list is null or holds no equal
        /// delegate.
        /// </summary>
        public void remove_MediaPlayerForward(AXVLC.DVLCEvents_MediaPlayerForwardEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        // The short-circuit && keeps Equals from running on a null field belonging
                        // to a helper for another event.
                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerForwardDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerForwardDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // Example: one Forward and one Stopped helper; removing Forward sees
                            // nCount_ = 2, so the connection point is kept for the Stopped
                            // subscriber.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a Backward handler. The instance lock covers the lazy Init too, so two first
        /// subscriptions cannot both look up the connection point.
        /// </summary>
        public void add_MediaPlayerBackward(AXVLC.DVLCEvents_MediaPlayerBackwardEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Advise runs before the helper joins the list, so a failing Advise never leaves
                // an unadvised helper in m_aEventSinkHelpers.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerBackwardDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes a Backward handler by delegate equality, stopping at the first match.
        /// </summary>
        public void remove_MediaPlayerBackward(AXVLC.DVLCEvents_MediaPlayerBackwardEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerBackwardDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerBackwardDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            // The cookie used here was stored on this same helper by
                            // add_MediaPlayerBackward, which ties the Unadvise to the one COM
                            // connection made for it.
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers an EncounteredError handler with its own helper and COM cookie.
        /// </summary>
        public void add_MediaPlayerEncounteredError(AXVLC.DVLCEvents_MediaPlayerEncounteredErrorEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                // This is the only delegate field assigned on the new helper here.
                aDVLCEvents_SinkHelper_.m_MediaPlayerEncounteredErrorDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Looks through helpers of every event type but matches only through the EncounteredError
        /// field.
        /// </summary>
        public void remove_MediaPlayerEncounteredError(AXVLC.DVLCEvents_MediaPlayerEncounteredErrorEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerEncounteredErrorDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerEncounteredErrorDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // The count was taken before the removal, so 1 here means this removal
                            // emptied the list.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // The list is dropped together with the connection point so that
                                // both fields stay null or non-null together.
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an EndReached handler; each call adds one more connection to the COM object,
        /// duplicates included.
        /// </summary>
        public void add_MediaPlayerEndReached(AXVLC.DVLCEvents_MediaPlayerEndReachedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // If the COM object rejects the sink, the exception propagates to the subscriber
                // after the finally block releases the lock.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerEndReachedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one EndReached helper per call, so callers that added the same handler
        /// twice must remove it twice.
        /// </summary>
        public void remove_MediaPlayerEndReached(AXVLC.DVLCEvents_MediaPlayerEndReachedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerEndReachedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerEndReachedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            // Unadvise runs after the helper has already been taken out of the
                            // list.
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a Stopped handler, reusing the connection point that an earlier subscriber to any
        /// event set up.
        /// </summary>
        public void add_MediaPlayerStopped(AXVLC.DVLCEvents_MediaPlayerStoppedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                // Setting this field marks the helper as belonging to Stopped, which is how
                // remove_MediaPlayerStopped recognises it.
                aDVLCEvents_SinkHelper_.m_MediaPlayerStoppedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose Stopped delegate equals the argument, and releases the
        /// connection point if that empties the list.
        /// </summary>
        public void remove_MediaPlayerStopped(AXVLC.DVLCEvents_MediaPlayerStoppedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerStoppedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerStoppedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // Example: a single Stopped subscriber with nCount_ = 1; it is
                            // unadvised, then the connection point is released and both fields
                            // become null.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a StopAsyncDone handler through the shared connection point, running Init
        /// first if needed.
        /// </summary>
        public void add_MediaPlayerStopAsyncDone(AXVLC.DVLCEvents_MediaPlayerStopAsyncDoneEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Each Advise hands back its own cookie, so the cookies of earlier helpers are
                // unaffected.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerStopAsyncDoneDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one StopAsyncDone handler, leaving helpers for other events in place.
        /// </summary>
        public void remove_MediaPlayerStopAsyncDone(AXVLC.DVLCEvents_MediaPlayerStopAsyncDoneEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        // The stored delegate must equal the argument; a handler registered for
                        // another event never matches here.
                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerStopAsyncDoneDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerStopAsyncDoneDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a TimeChanged handler; the connection point and list are created only if they
        /// are absent.
        /// </summary>
        public void add_MediaPlayerTimeChanged(AXVLC.DVLCEvents_MediaPlayerTimeChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Both fields were null after the last full unsubscribe, so this branch also
                // covers subscribing again.
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerTimeChangedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one TimeChanged subscription by delegate equality, scanning from the oldest
        /// helper.
        /// </summary>
        public void remove_MediaPlayerTimeChanged(AXVLC.DVLCEvents_MediaPlayerTimeChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerTimeChangedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerTimeChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // Any subscriber left for another event keeps nCount_ above 1 and
                            // keeps the connection point alive.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a PositionChanged subscriber with its own COM connection.
        /// </summary>
        public void add_MediaPlayerPositionChanged(AXVLC.DVLCEvents_MediaPlayerPositionChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // On success the COM object holds this helper until a matching Unadvise runs with
                // its cookie.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerPositionChangedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches the first PositionChanged helper equal to the argument; a handler that is
        /// absent leaves everything unchanged.
        /// </summary>
        public void remove_MediaPlayerPositionChanged(AXVLC.DVLCEvents_MediaPlayerPositionChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerPositionChangedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerPositionChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // Taking this branch also nulls the list, so later remove_ calls exit
                            // at the null test until someone subscribes again.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a SeekableChanged handler, following the same lock, Init, Advise and record
        /// order as the other add_ methods.
        /// </summary>
        public void add_MediaPlayerSeekableChanged(AXVLC.DVLCEvents_MediaPlayerSeekableChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // The out cookie identifies this one connection among all the helpers advised on
                // the same point.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerSeekableChangedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one SeekableChanged subscription and keeps the connection point unless the list
        /// becomes empty.
        /// </summary>
        public void remove_MediaPlayerSeekableChanged(AXVLC.DVLCEvents_MediaPlayerSeekableChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        // Only helpers whose SeekableChanged field was set by
                        // add_MediaPlayerSeekableChanged pass the null test.
                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerSeekableChangedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerSeekableChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a PausableChanged handler, reusing or creating the shared connection point.
        /// </summary>
        public void add_MediaPlayerPausableChanged(AXVLC.DVLCEvents_MediaPlayerPausableChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                // Assigned after Advise has returned, and before the helper is added to the list.
                aDVLCEvents_SinkHelper_.m_MediaPlayerPausableChangedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one PausableChanged handler; the loop stops at the first equal delegate.
        /// </summary>
        public void remove_MediaPlayerPausableChanged(AXVLC.DVLCEvents_MediaPlayerPausableChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerPausableChangedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerPausableChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // Compares the count taken before removal, so a remaining subscriber
                            // for any other event prevents the release.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a MediaChanged subscriber; repeated calls with the same delegate create separate
        /// helpers.
        /// </summary>
        public void add_MediaPlayerMediaChanged(AXVLC.DVLCEvents_MediaPlayerMediaChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Advise is made while the lock is held, so concurrent subscribers are advised one
                // at a time.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerMediaChangedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the earliest MediaChanged helper equal to the argument and unadvises its cookie.
        /// </summary>
        public void remove_MediaPlayerMediaChanged(AXVLC.DVLCEvents_MediaPlayerMediaChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerMediaChangedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerMediaChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // When the list empties, the connection point reference is released
                            // and the provider returns to its initial state.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a TitleChanged handler through a new helper on the shared connection point.
        /// </summary>
        public void add_MediaPlayerTitleChanged(AXVLC.DVLCEvents_MediaPlayerTitleChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // A failure here leaves the list exactly as it was before the call.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerTitleChangedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one TitleChanged subscription; an unknown handler is ignored without error.
        /// </summary>
        public void remove_MediaPlayerTitleChanged(AXVLC.DVLCEvents_MediaPlayerTitleChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerTitleChangedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerTitleChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // This branch runs only for the last remaining helper of any event
                            // type.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a LengthChanged handler, creating the connection point on demand.
        /// </summary>
        public void add_MediaPlayerLengthChanged(AXVLC.DVLCEvents_MediaPlayerLengthChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Each call costs one COM Advise round trip, whatever subscriptions already exist.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerLengthChangedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes by matching the LengthChanged field; other fields on the same helper are
        /// not consulted.
        /// </summary>
        public void remove_MediaPlayerLengthChanged(AXVLC.DVLCEvents_MediaPlayerLengthChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerLengthChangedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerLengthChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // Example: helpers for LengthChanged, Muted and Vout give nCount_ = 3,
                            // so removing LengthChanged leaves the connection point for the other
                            // two.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a ChapterChanged subscriber, with its own cookie kept on the helper.
        /// </summary>
        public void add_MediaPlayerChapterChanged(AXVLC.DVLCEvents_MediaPlayerChapterChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Advise is called on the connection point found by Init, or on the one already
                // held from earlier subscriptions.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerChapterChangedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first ChapterChanged helper whose delegate equals the argument.
        /// </summary>
        public void remove_MediaPlayerChapterChanged(AXVLC.DVLCEvents_MediaPlayerChapterChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerChapterChangedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerChapterChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // The release happens only after Unadvise for this last helper has
                            // returned.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a Vout handler; the helper it creates serves only this event.
        /// </summary>
        public void add_MediaPlayerVout(AXVLC.DVLCEvents_MediaPlayerVoutEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // The connection point must be non-null here; the Init branch above guarantees
                // this unless Init threw.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerVoutDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one Vout subscription and unadvises its COM connection.
        /// </summary>
        public void remove_MediaPlayerVout(AXVLC.DVLCEvents_MediaPlayerVoutEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerVoutDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerVoutDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // Reaching this branch means no subscriber of any event remains, so
                            // the connection point is no longer needed.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a Muted handler under the instance lock, with lazy Init.
        /// </summary>
        public void add_MediaPlayerMuted(AXVLC.DVLCEvents_MediaPlayerMutedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Each Muted subscriber gets its own connection, so the COM object calls each
                // helper separately.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerMutedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the earliest Muted helper equal to the argument.
        /// </summary>
        public void remove_MediaPlayerMuted(AXVLC.DVLCEvents_MediaPlayerMutedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerMutedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerMutedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // nCount_ includes helpers for every event, so only the final removal
                            // in the whole provider releases the point.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds an Unmuted subscriber following the same steps as the other add_ methods.
        /// </summary>
        public void add_MediaPlayerUnmuted(AXVLC.DVLCEvents_MediaPlayerUnmutedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // If this throws, the helper is discarded and the provider's state is as it was
                // before the call.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerUnmutedDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one Unmuted subscription; null or unmatched arguments change nothing.
        /// </summary>
        public void remove_MediaPlayerUnmuted(AXVLC.DVLCEvents_MediaPlayerUnmutedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerUnmutedDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerUnmutedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // Example: a sole Unmuted helper gives nCount_ = 1, so after Unadvise
                            // both fields are nulled and the next add_ call runs Init.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an AudioVolume handler through a dedicated helper and COM cookie.
        /// </summary>
        public void add_MediaPlayerAudioVolume(AXVLC.DVLCEvents_MediaPlayerAudioVolumeEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == m_ConnectionPoint)
                    Init();

                DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = new DVLCEvents_SinkHelper();
                int nCookie_ = 0;

                // Advise registers this helper alongside every other helper on the same connection
                // point.
                m_ConnectionPoint.Advise(aDVLCEvents_SinkHelper_, out nCookie_);

                aDVLCEvents_SinkHelper_.m_dwCookie = nCookie_;
                aDVLCEvents_SinkHelper_.m_MediaPlayerAudioVolumeDelegate = a;
                m_aEventSinkHelpers.Add(aDVLCEvents_SinkHelper_);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first AudioVolume helper equal to the argument, then releases the connection
        /// point if the list is empty.
        /// </summary>
        public void remove_MediaPlayerAudioVolume(AXVLC.DVLCEvents_MediaPlayerAudioVolumeEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null != m_aEventSinkHelpers)
                {
                    int nCount_ = m_aEventSinkHelpers.Count;

                    for (int n = 0; n < nCount_; n++)
                    {
                        DVLCEvents_SinkHelper aDVLCEvents_SinkHelper_ = (DVLCEvents_SinkHelper)m_aEventSinkHelpers[n];

                        if ((null != aDVLCEvents_SinkHelper_.m_MediaPlayerAudioVolumeDelegate) &&
                            (aDVLCEvents_SinkHelper_.m_MediaPlayerAudioVolumeDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(n);
                            m_ConnectionPoint.Unadvise(aDVLCEvents_SinkHelper_.m_dwCookie);
                            // The count read before RemoveAt decides the release; 1 means this
                            // helper was the last one.
                            if (nCount_ <= 1)
                            {
                                // no more subscribers
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        ///     constructor - header specifies the ctor must pass in the object that implements
        ///     this object's interface which is used to manage the connection points.
        public DVLCEvents_EventProvider(object RCWofManagedObject)
        {
            // The cast queries the wrapped object for IConnectionPointContainer and throws
            // InvalidCastException if it does not support it. No connection point is looked up
            // yet; that waits until the first add_ call.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWofManagedObject;
        }

        ///     Using statement's Dispose() method: calls Finalize() to make sure the all important Unadvise() happens in any case.
        public void Dispose()
        {
            // Runs the finalization logic directly, so cleanup happens when Dispose is called, on
            // the calling thread, not whenever the garbage collector runs.
            Finalize();
            // Stops the runtime from running the finalizer again after Dispose has already run it.
            System.GC.SuppressFinalize(this);
        }

    }

}

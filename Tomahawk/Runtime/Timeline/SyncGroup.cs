/*
 * Drives a named group of timeline tracks and a director list of events from one shared clock.
 * Initialize indexes the tracks by name, and Connect binds each track to its target and sorts
 * events and keys. Update then advances the clock by mode and time scale, fires events crossed
 * since the previous update and passes the new time to every track.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Tomahawk.Serialization.SerialBoost;
using Tomahawk.Runtime.Logic;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Timeline
{
    public sealed class SyncGroup
    {
        // track list
        [XmlAttribute("Name")]
        public string name = "";
        [XmlElement("Tracks")]
        public SerializableList<BaseTrack> tracks = new SerializableList<BaseTrack>();
        [XmlElement("DirectorTrack")]
        public SerializableList<Event> director = new SerializableList<Event>();
        // internal data
        Dictionary<string, BaseTrack> trackTable = new Dictionary<string, BaseTrack>();

        // runtime control
        float time = 0;
        [XmlAttribute("Time")]
        public float Time
        {
            get { return time; }
            set { time = value; }
        }

        float timeScale = 1;
        [XmlAttribute("TimeScale")]
        public float TimeScale
        {
            get { return timeScale; }
            set { timeScale = value; }
        }

        /// <summary>
        /// Clock value at the end of the previous Update; events fire for the span between it and
        /// the new time.
        /// </summary>
        float lastTime;

        // playback mode
        public enum PlayMode
        {
            Stop,
            PlayForward,
            PlayBackward,
            External
        }

        PlayMode mode;
        [XmlAttribute("Mode")]
        public PlayMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                foreach (KeyValuePair<string, BaseTrack> trackPair in trackTable)
                    trackPair.Value.OnPlayModeChanged(mode);
            }
        }

        // track access
        [XmlIgnore]
        public BaseTrack this[string index]
        {
            get
            {
                // Exact, case-sensitive lookup that returns null for an unknown name.
                BaseTrack track;
                trackTable.TryGetValue(index, out track);
                return track;
            }
        }

        public delegate void OnEventDelegate(Event action);

        OnEventDelegate onEventHandlers;

        public event OnEventDelegate OnEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onEventHandlers += value;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onEventHandlers -= value;
            }
        }

        public void Initialize()
        {
            foreach (BaseTrack track in tracks)
            {
                // Dictionary.Add throws on a duplicate track name, and likewise on a second
                // Initialize call.
                trackTable.Add(track.name, track);
            }
        }

        int CompareEventsByTime(Event a, Event b)
        {
            // Scales the difference by 100 and floors it. 1.50 against 1.20 gives 30, while 1.234
            // against 1.23 gives 0 and sorts as a tie.
            return (int)Math.Floor(100 * (a.time - b.time));
        }

        public bool Connect(Timeline.FindTargetObject callback)
        {
            bool result = true;
            director.Sort(CompareEventsByTime);
            foreach (KeyValuePair<string, BaseTrack> keyPair in trackTable)
            {
                object target = callback(keyPair.Value.targetName);
                // Results are AND-ed, so one failed track makes the whole call false while the
                // remaining tracks still connect.
                result &= keyPair.Value.Connect(target);
                keyPair.Value.SortKeys();
                keyPair.Value.OnPlayModeChanged(mode);
            }

            return result;
        }

        void TriggerEvents(float startTime, float endTime)
        {
            int count = director.Count;
            // Forward spans fire events in [start, end) by ascending index. Otherwise events in
            // [end, start) fire from the last index down, which after Connect's sort means latest
            // first. Equal times fire nothing.
            if (startTime < endTime)
            {
                for (int i = 0; i < count; i++)
                {
                    Event e = director[i];
                    if (e.time >= startTime && e.time < endTime)
                    {
                        e.Execute(this, time);
                        if (onEventHandlers != null)
                            onEventHandlers(e);
                    }
                }
            }
            else
            {
                for (int i = count - 1; i >= 0; i--)
                {
                    Event e = director[i];
                    if (e.time >= endTime && e.time < startTime)
                    {
                        e.Execute(this, time);
                        if (onEventHandlers != null)
                            onEventHandlers(e);
                    }
                }
            }
        }

        public void Update(float elapsedTime)
        {
            switch (mode)
            {
                case PlayMode.Stop:
                    // Stop returns early and leaves lastTime behind, so events between it and a
                    // Time set while stopped fire on the next playing update.
                    return;
                case PlayMode.PlayForward:
                    // Forward play at time scale 2 for 0.1 seconds advances time by 0.2. External
                    // leaves time at whatever the Time setter last wrote.
                    time += timeScale * elapsedTime;
                    break;
                case PlayMode.PlayBackward:
                    time -= timeScale * elapsedTime;
                    break;
                case PlayMode.External:
                    break;
                default:
                    break;
            }
            TriggerEvents(lastTime, time);
            foreach (KeyValuePair<string, BaseTrack> trackPair in trackTable)
                trackPair.Value.Update(time);
            lastTime = time;
        }

        public T FindTrackByName<T>(string name) where T: BaseTrack
        {
            foreach (KeyValuePair<string, BaseTrack> trackPair in trackTable)
            {
                // Unlike the indexer, this search ignores case, and it returns null when the
                // matching track is not of type T.
                if (String.Compare(trackPair.Key, name, true) == 0)
                    return trackPair.Value as T;
            }
            return null;
        }

        public SyncGroup()
        {

        }

        public SyncGroup(string name)
        {
            this.name = name;
        }
    }
}

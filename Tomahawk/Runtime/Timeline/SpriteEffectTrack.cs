/*
 * Base for timeline tracks that drive a SpriteEffect on a named channel. Both constructors build
 * the effect from the subclass's GetEffectFile and hook OnLoadEffectParameters to it.
 * OnPlayModeChanged registers the effect while playing and unregisters it on Stop.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Threading;
using System.Xml.Serialization;
using Tomahawk.Runtime.Canvas.Sprite;
using Tomahawk.Runtime.LoadingScreens;

namespace Tomahawk.Runtime.Timeline
{
    public abstract class SpriteEffectTrack : BaseTrack
    {
        [XmlAttribute("EffectChannel")]
        public string channel;

        private SpriteEffect spriteEffect;

        protected abstract string GetEffectFile();
        protected abstract void OnLoadEffectParameters(Effect effect);

        /// <summary>
        /// GetEffectFile is a virtual call made from the base constructor. Overrides therefore run
        /// before the subclass constructor body and must not rely on anything that body sets.
        /// </summary>
        public SpriteEffectTrack()
        {
            this.spriteEffect = new SpriteEffect(GetEffectFile());
            this.spriteEffect.OnLoadEffectParameters += OnLoadEffectParameters;
        }

        public SpriteEffectTrack(string name)
            : base(name)
        {
            this.spriteEffect = new SpriteEffect(GetEffectFile());
            this.spriteEffect.OnLoadEffectParameters += OnLoadEffectParameters;
        }

        public override void OnPlayModeChanged(SyncGroup.PlayMode mode)
        {
            switch (mode)
            {
                default:
                    break;

                case SyncGroup.PlayMode.Stop:
                    // While a loading screen is working, calls from any thread other than its
                    // worker thread go to the loading screen's canvas; otherwise the engine's
                    // canvas manager is used. The registering branch below makes the same choice.
                    if (LoadingScreen.Working && Thread.CurrentThread != LoadingScreen.ActiveScreen.WorkerThread)
                        // ReSharper disable once PossibleNullReferenceException
                        LoadingScreen.ActiveScreen.Canvas.UnregisterEffectFromChannel(spriteEffect, channel);
                    else
                        Engine.Instance.CanvasManager.UnregisterEffectFromChannel(spriteEffect, channel);
                    break;
                case SyncGroup.PlayMode.PlayForward:
                case SyncGroup.PlayMode.PlayBackward:
                    if (LoadingScreen.Working && Thread.CurrentThread != LoadingScreen.ActiveScreen.WorkerThread)
                        // ReSharper disable once PossibleNullReferenceException
                        LoadingScreen.ActiveScreen.Canvas.RegisterEffectToChannel(spriteEffect, channel);
                    else
                        Engine.Instance.CanvasManager.RegisterEffectToChannel(spriteEffect, channel);
                    break;
            }
        }
    }
}

/*
 * Plays cues from an audio bank loaded through an AudioPackage and keeps every started cue until
 * it stops. With audio3D set, each update moves the emitter to the owner's scene node, derives
 * velocity from the position change and reapplies 3D settings to all live cues. OnInitialize
 * creates the package, so Play and checkResourcesReady need it to have run first. OnBeforeDestroy
 * disposes the cues still held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tomahawk.Runtime.Audio;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace Tomahawk.Runtime.Logic
{
    public sealed class XAudioEmitterComponent : XComponent
    {
        [XmlElement("AudioBank")]
        public String audioBank ="";
        [XmlElement("Audio3D")]
        public Boolean audio3D;
        
        [XmlAttribute("pool")]
        public String ResourcePool { get; set; }

        AudioPackage audioPackage;

        AudioEmitter audioEmmiter = new AudioEmitter();

        [XmlIgnore]
        public Tomahawk.Resources.Audio.AudioBank AudioBank
        {
            get
            {
                if (audioPackage != null)
                    return audioPackage.AudioBank;
                return null;
            }
        }

        [XmlIgnore]
        public AudioEmitter AudioEmmiter
        {
            get { return audioEmmiter; }
        }

        List<Cue> cues = new List<Cue>();

        public XAudioEmitterComponent()
        {
            // Defaults the resource pool to "GameState" unless deserialization sets another.
            ResourcePool = "GameState";
            UpdateRequired = true;
        }

        public Cue Play(String resource)
        {
            Cue returnCue = null;

            // The resource must contain exactly one '@'. "a@b" asks the bank for a cue with "a"
            // and "b", while "a" or "a@b@c" throws.
            String[] splittedResource = resource.Split('@');

            if(splittedResource.Count()!=2)
                throw new Exception("Invalid index");
            if (AudioBank == null)
                throw new Exception("Audio component not initialized");

            returnCue = AudioBank.GetCue(splittedResource[0], splittedResource[1]);

            if (returnCue == null)
                throw new Exception("Sound cue not found");

            // 3D settings are applied before Play, so the cue starts from the emitter's position.
            if (audio3D)
                returnCue.Apply3D(Engine.Instance.AudioManager.AudioListener, AudioEmmiter);

            returnCue.Play();
            
            cues.Add(returnCue);

            return returnCue;
        }

        protected override bool checkResourcesReady()
        {
            return base.checkResourcesReady() && audioPackage.IsReady;
        }

        static bool PredicateRemoveCue(Cue cue)
        {
            // Disposes each stopping or stopped cue as RemoveAll drops it, so finished cues are
            // released on the update after they end.
            if (cue.IsStopping || cue.IsStopped)
            {
                cue.Dispose(); 
                return true;
            }
            return false;
        }

        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);

            // remove finished cues
            cues.RemoveAll(PredicateRemoveCue);

            if (audio3D)
            {
                // update emmiter position
                Vector3 diffPosition = Owner.SceneComponent.SceneNode.Position - audioEmmiter.Position;
                // Velocity is distance moved over elapsed seconds: a move of 2 units in 0.5 gives
                // 4 units per second. A zero elapsed time yields zero instead of dividing by zero.
                audioEmmiter.Velocity = elapsedTime > 0 ? diffPosition / elapsedTime : Vector3.Zero;
                audioEmmiter.Position = Owner.SceneComponent.SceneNode.Position;
                audioEmmiter.Forward = Owner.SceneComponent.SceneNode.WorldMatrix.Forward;
                audioEmmiter.Up = Owner.SceneComponent.SceneNode.WorldMatrix.Up;

                foreach (Cue cue in cues)
                {
                    cue.Apply3D(Engine.Instance.AudioManager.AudioListener, audioEmmiter);
                }
            }

        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            audioPackage = new AudioPackage(audioBank, ResourcePool);
        }

        public override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            foreach (Cue cue in cues)
            {
                cue.Dispose();
            }
        }
    }
}

/*
 * Builds and caches particle effects keyed by "collection@particle" names. Load splits the name,
 * loads the settings collection through the content manager, and finds or creates that
 * collection's effect table. A missing entry is built once by Build, which copies the particle
 * settings into shader parameters and selects a technique. Each successful call returns a new
 * SASParticles that shares the cached effect. The constructor subscribes to the settings reader so
 * that each loaded collection registers for disposal, and its table is dropped when that happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Tomahawk.Resources.Particles;
using Tomahawk.Runtime.Rendering.Materials;
using Tomahawk.Runtime.Resources;
using Tomahawk.Runtime.Scene;

namespace Tomahawk.Runtime.Rendering.Particles
{
    public class ParticlesManager
    {
        /// <summary>
        /// Keys are full load names, compared ordinally without regard to case.
        /// </summary>
        protected class EffectsTable : Dictionary<string, SASEffect>
        {
            public EffectsTable()
                : base(StringComparer.OrdinalIgnoreCase)
            { }
        };

        protected Dictionary<ParticleSettingsCollection, EffectsTable> collections =
            new Dictionary<ParticleSettingsCollection, EffectsTable>();

        public ParticlesManager()
        {
            ParticleSettingsCollectionReader.OnInitParticleSettingsCollection +=
                OnInitParticleSettingsCollection;
        }

        public bool OnInitParticleSettingsCollection(ParticleSettingsCollection collection)
        {
            collection.OnDispose +=
                collection_OnDispose;
            return true;
        }

        /// <summary>
        /// Drops the disposed collection's whole effects table; removing a key that is not present
        /// does nothing.
        /// </summary>
        void collection_OnDispose(ParticleSettingsCollection collection)
        {
            collections.Remove(collection);
        }

        public void Clear()
        {
            collections.Clear();
        }

        protected SASEffect Build(ParticleSettings settings, ContentManager contentManager)
        {
            SASEffect effect = new SASEffect();
            effect.Initialize("Tomahawk.Content\\Materials\\HLSL\\Particles", contentManager);

            var parameters = effect.Parameters;


            // Range settings are packed with the minimum in x and the maximum in y, leaving z and
            // w at zero; gravity gets a w of zero.
            var gravity = new Vector4(settings.Gravity, 0);

            var minColor = settings.MinColor.ToVector4();
            var maxColor = settings.MaxColor.ToVector4();

            var rotateSpeed =
                new Vector4(settings.MinRotateSpeed,
                            settings.MaxRotateSpeed, 0, 0);

            var startSize =
                new Vector4(settings.MinStartSize,
                            settings.MaxStartSize, 0, 0);
            var endSize =
                new Vector4(settings.MinEndSize,
                            settings.MaxEndSize, 0, 0);

            parameters["Duration"].SetFloatValue(ref settings.Duration);
            parameters["DurationRandomness"].SetFloatValue(ref settings.DurationRandomness);
            parameters["Gravity"].SetVectorValue(ref gravity);
            parameters["EndVelocity"].SetFloatValue(ref settings.EndVelocity);

            parameters["MinColor"].SetVector4Value(ref minColor);
            parameters["MaxColor"].SetVector4Value(ref maxColor);

            parameters["RotateSpeed"].SetVectorValue(ref rotateSpeed);

            parameters["StartSize"].SetVectorValue(ref startSize);
            parameters["EndSize"].SetVectorValue(ref endSize);

            Microsoft.Xna.Framework.Graphics.Texture texture = contentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(settings.TextureName);
            parameters["ColorTexture"].SetTextureValue(ref texture);

            // The technique name is a fixed prefix followed by the settings' Technique value.
            var techniqueName = "Color?" + settings.Technique;
            effect.SelectTechniques(techniqueName);

            return effect;
        }

        public SASParticles Load(string name, ContentManager contentManager)
        {
            if (name == null)
                return null;

            SASParticles particles = null;

            // Example: "Effects/Fire@Smoke" gives asset "Effects/Fire" and particle "Smoke". A
            // name with no '@', or with two, gives a token count other than 2 and returns null.
            var tokens = name.Split('@');
            if (tokens.Count() != 2)
                return null;

            var settingsCollection = contentManager.Load<ParticleSettingsCollection>(tokens[0]);
            if (settingsCollection == null)
                return null;

            var particleName = tokens[1];

            EffectsTable effects = null;
            if (!collections.TryGetValue(settingsCollection, out effects))
            {
                effects = new EffectsTable();
                collections.Add(settingsCollection, effects);
            }

            SASEffect effect = null;
            ParticleSettings settings = null;
            // Short-circuit order matters here. When the particle name is unknown, the cache is
            // not consulted, effect stays null and null is returned. When the cache hits,
            // TryGetValue fills effect and Build is skipped.
            if (settingsCollection.ParticleSettings.TryGetValue(particleName, out settings) &&
                !effects.TryGetValue(name, out effect))
            {
                effect = Build(settings, contentManager);
                effects.Add(name, effect);
            }

            if (effect != null)
            {
                particles = new SASParticles(effect, settings);
            }

            return particles;
        }
    }
}

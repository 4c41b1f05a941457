/*
 * Loads materials named "collection@material", building each effect once from the collection's
 * template and caching it per collection so repeated loads share one SASEffect, each wrapped in a
 * new SASMaterial. The cache is keyed first by SASEffectCollection and then by the full name,
 * ignoring case. The constructor hooks MaterialReader's collection-init event so each initialized
 * collection gets a dispose handler that drops its cache table. Build creates the effect from the
 * template's effect file and ApplyParameterTemplate pushes each template parameter into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tomahawk.Resources.Materials;
using Microsoft.Xna.Framework.Content;
using System.IO;
using Tomahawk.Runtime.Rendering.Materials;

namespace Tomahawk.Runtime.Rendering.Materials
{
    public class MaterialManager
    {
        /// <summary>
        /// Ignores case, so "Generics@Fallback" and "generics@fallback" hit the same entry.
        /// </summary>
        protected class EffectsTable : Dictionary<string, SASEffect>
        {
            public EffectsTable()
                : base(StringComparer.OrdinalIgnoreCase)
            {
            }
        }

        #region Members
        protected Dictionary<SASEffectCollection, EffectsTable> collections = new Dictionary<SASEffectCollection, EffectsTable>();

        #endregion


        #region Construct/ Destruct
        public MaterialManager()
        {
            // The subscription is on a static event, so each MaterialManager constructed adds its
            // own handler.
            MaterialReader.OnInitEffectCollection += OnInitSASEffectCollection;
        }
        #endregion


        #region Public

        /// <summary>
        /// Returns true after attaching the dispose handler; the collection itself is not cached
        /// until Load first sees it.
        /// </summary>
        public bool OnInitSASEffectCollection(SASEffectCollection collection)
        {
            collection.OnDispose += collection_OnDispose;

            return true;
        }

        void collection_OnDispose(SASEffectCollection collection)
        {
            // Removing a collection that was never cached does nothing.
            collections.Remove(collection);
        }

        public void Clear()
        {
            // Drops all cached effects; dispose handlers already attached to collections stay
            // subscribed.
            collections.Clear();
        }

        /// <summary>
        /// Applies the parameter. Note texture parameter is never unloaded.
        /// </summary>
        /// <param name="template">The parameter template.</param>
        /// <param name="effect">The effect.</param>
        protected bool ApplyParameterTemplate(SASMaterialTemplateParameter template, SASEffect effect, string rootPath, ContentManager contentManager)
        {
            bool result = true;
            SASParameter parameter = effect.Parameters[template.name];

            // When the lookup yields null the template parameter is skipped; the method returns
            // true either way, and only an unrecognized type throws.
            if (parameter != null)
            {

                switch (template.type)
                {
                    case SASMaterialTemplateParameter.Type.Bool:
                        {
                            parameter.SetBoolValue(ref template.boolValue);
                        }
                        break;

                    case SASMaterialTemplateParameter.Type.Int:
                        {
                            parameter.SetIntValue(ref template.intValue);
                        }
                        break;

                    case SASMaterialTemplateParameter.Type.Float:
                        {
                            parameter.SetFloatValue(ref template.floatValue);
                        }
                        break;

                    case SASMaterialTemplateParameter.Type.String:
                        {
                            parameter.SetStringValue(ref template.stringValue);
                        }
                        break;

                    case SASMaterialTemplateParameter.Type.Vector:
                        {
                            parameter.SetVectorValue(ref template.vectorValue);
                        }
                        break;

                    case SASMaterialTemplateParameter.Type.Texture:
                        {
                            // Texture paths are resolved relative to the collection's folder
                            // passed in as rootPath.
                            Microsoft.Xna.Framework.Graphics.Texture texture = contentManager.Load<Microsoft.Xna.Framework.Graphics.Texture>(Path.Combine(rootPath, template.textureValue));
                            parameter.SetTextureValue(ref texture);
                        }
                        break;

                    default:
                        throw new Exception("Unknown parameter type");

                }
            }

            return result;
        }

        /// <summary>
        /// The effect file is initialized before parameters are applied, since parameters are
        /// looked up on the loaded effect; T needs a parameterless constructor for new T().
        /// </summary>
        protected T Build<T>(string rootPath, SASEffectTemplate template, ContentManager contentManager)
            where T : SASEffect,new()
        {
            string effectFileName = Path.Combine(rootPath, template.effectName);
            T sasEffect = new T();

            sasEffect.Initialize(effectFileName, contentManager);

            //Apply parameters
            foreach (SASMaterialTemplateParameter parameterTemplate in template.parameters)
            {
                ApplyParameterTemplate(parameterTemplate, sasEffect, rootPath, contentManager);
            }

            return sasEffect;
        }

        public SASMaterial Load<T>(string name, ContentManager contentManager)
            where T : SASEffect, new()
        {
            if (name == null)
            {
                return null;
            }

            SASMaterial returnValue = null;
            string compoundName = name;

            //Search the material collection
            string[] names = compoundName.Split('@');

            // Names without exactly one '@' return null, as do names whose collection loads as
            // null.
            if (names.Count() == 2)
            {
                SASEffectCollection collection = contentManager.Load<SASEffectCollection>(names[0]);

                if (collection != null)
                {
                    string pathCollection = names[0];
                    string materialName = names[1];
                    // For "Tomahawk.Content\\Materials\\Generics@fallback_Material", names[0] is
                    // the collection asset, materialName is fallback_Material, and rootPath is the
                    // collection's directory used to resolve effect and texture files.
                    string rootPath = Path.GetDirectoryName(pathCollection.Replace('\\', '/'));

                    //Search effect table for collection
                    EffectsTable effectTable = null;
                    if (!collections.TryGetValue(collection, out effectTable)) //Register collection
                    {
                        effectTable = new EffectsTable();
                        collections.Add(collection, effectTable);
                    }

                    //Search sas effect
                    SASEffect sasEffect = null;
                    // The cache key is the full compound name, while the template lookup uses only
                    // the material part.
                    if (!effectTable.TryGetValue(compoundName, out sasEffect)) //Special material for specific collection
                    {
                        //Create material
                        SASEffectTemplate template = null;
                        if (collection.EffectTemplates.TryGetValue(materialName, out template))
                        {
                            sasEffect = Build<T>(rootPath, template, contentManager);
                        }

                        // A null effect is cached when the template is missing, so later loads of
                        // the same name return null without searching again.
                        effectTable.Add(compoundName, sasEffect);
                    }


                    if (sasEffect != null)
                    {
                        // Each call wraps the shared cached effect in a new SASMaterial.
                        returnValue = new SASMaterial(sasEffect);
                    }
                }
            }
            return returnValue;
        }
        #endregion
    }
}

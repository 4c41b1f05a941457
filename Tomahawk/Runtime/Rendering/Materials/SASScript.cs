using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering.Materials
{
    /// <summary>
    /// A DirectX SAS script, as held by the SCRIPT annotation of an effect, technique or pass:
    /// commands of the form "Name=Value;" run in order. Known commands:
    /// Technique=[group?]name[:name...][|...] selects techniques per render group;
    /// Pass=name runs a pass of the current technique;
    /// RenderGroup=name sets the group that Draw=Geometry draws;
    /// Draw=Geometry draws the object's primitives (or, in a scene script, the current group),
    /// Draw=Buffer a full-screen quad, Draw=Scene the current group, Draw=Canvas the canvas;
    /// ScriptExternal draws the current group;
    /// RenderColorTarget[0]=param and RenderDepthStencilTarget=param switch targets (empty value:
    /// back to the previous buffer);
    /// ClearSetColor/ClearSetDepth=param and Clear=Color|Depth;
    /// LoopByCount=param, LoopGetIndex=param and LoopEnd repeat commands.
    /// Other commands are ignored.
    /// </summary>
    public sealed class SASScript
    {
        /// <summary>
        /// What a script works on: the effect, technique and pass being drawn, the device and,
        /// for an object, the primitives to draw. A scene script has no primitives.
        /// </summary>
        public struct Context
        {
            public static readonly Context EmptyContext = new Context()
            {
                primitiveType = PrimitiveType.TriangleList,
                clearColor = Color.Black,
                clearDepth = 1f
            };

            public SASRenderEnvironment sasEnvironment;
            public SASEffect sasEffect;
            public SASTechnique sasTechnique;
            public SASPass sasPass;
            public GraphicsDevice device;

            public PrimitiveType primitiveType;
            public int baseVertex;
            public int numVertices;
            public int startIndex;
            public int primitiveCount;
            public bool indexedVertices;

            /// <summary>
            /// Values used by Clear, set by the ClearSet* commands.
            /// </summary>
            public Color clearColor;
            public float clearDepth;

            /// <summary>
            /// The render targets set by the script, or null for the device's own buffers.
            /// </summary>
            internal SASRenderTargetParameter colorTarget;
            internal SASDepthStencilParameter depthStencilTarget;
        }

        private enum Command
        {
            Unknown,
            Technique,
            Pass,
            RenderGroup,
            Draw,
            ScriptExternal,
            RenderColorTarget,
            RenderDepthStencilTarget,
            ClearSetColor,
            ClearSetDepth,
            Clear,
            LoopByCount,
            LoopGetIndex,
            LoopEnd
        }

        private static Dictionary<string, Command> commandTable;

        private Command[] commands;
        private string[] values;

        static SASScript()
        {
            Dictionary<string, Command> table = new Dictionary<string, Command>(StringComparer.OrdinalIgnoreCase);
            table.Add("TECHNIQUE", Command.Technique);
            table.Add("PASS", Command.Pass);
            table.Add("RENDERGROUP", Command.RenderGroup);
            table.Add("DRAW", Command.Draw);
            table.Add("SCRIPTEXTERNAL", Command.ScriptExternal);
            table.Add("RENDERCOLORTARGET", Command.RenderColorTarget);
            table.Add("RENDERCOLORTARGET0", Command.RenderColorTarget);
            table.Add("RENDERDEPTHSTENCILTARGET", Command.RenderDepthStencilTarget);
            table.Add("CLEARSETCOLOR", Command.ClearSetColor);
            table.Add("CLEARSETDEPTH", Command.ClearSetDepth);
            table.Add("CLEAR", Command.Clear);
            table.Add("LOOPBYCOUNT", Command.LoopByCount);
            table.Add("LOOPGETINDEX", Command.LoopGetIndex);
            table.Add("LOOPEND", Command.LoopEnd);
            commandTable = table;
        }

        /// <summary>
        /// Parses the script text once; a null text gives an empty script.
        /// </summary>
        public SASScript(string script)
        {
            string[] lines = (script ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            List<Command> commandList = new List<Command>(lines.Length);
            List<string> valueList = new List<string>(lines.Length);

            foreach (string line in lines)
            {
                string text = line.Trim();
                if (text.Length == 0)
                    continue;

                int equals = text.IndexOf('=');
                string name = (equals < 0 ? text : text.Substring(0, equals)).Trim();
                string value = equals < 0 ? "" : text.Substring(equals + 1).Trim();

                Command command;
                if (!commandTable.TryGetValue(name, out command))
                    command = Command.Unknown;

                commandList.Add(command);
                valueList.Add(value);
            }

            this.commands = commandList.ToArray();
            this.values = valueList.ToArray();
        }

        /// <summary>
        /// Runs the script. A command that names something missing makes the result false, and
        /// the remaining commands still run.
        /// </summary>
        public bool Execute(ref Context context)
        {
            bool result = true;
            // Loop state, three ints per open loop: first command, count, index.
            List<int> loops = null;

            for (int i = 0; i < this.commands.Length; i++)
            {
                string value = this.values[i];

                switch (this.commands[i])
                {
                    case Command.Technique:
                        context.sasEffect.SelectTechniques(value);
                        break;

                    case Command.Pass:
                        {
                            SASPass pass = null;
                            if (context.sasTechnique == null || !context.sasTechnique.PassTable.TryGetValue(value, out pass))
                            {
                                result = false;
                                break;
                            }
                            context.sasPass = pass;
                            // In a scene script a pass without a script of its own draws the
                            // current group, as a pass does when the technique has no script.
                            if (pass.Script == null && context.primitiveCount == 0)
                                result &= context.sasEffect.RaiseDrawGeometry(value, SASEffect.currentRenderGroup, context.device);
                            else
                                result &= pass.DrawMesh(ref context);
                        }
                        break;

                    case Command.RenderGroup:
                        SASEffect.currentRenderGroup = SASEffect.ParseRenderGroup(value);
                        break;

                    case Command.Draw:
                        if (string.Compare(value, "GEOMETRY", true) == 0)
                        {
                            if (context.primitiveCount > 0)
                                result &= DrawPrimitives(ref context);
                            else
                                result &= context.sasEffect.RaiseDrawGeometry(value, SASEffect.currentRenderGroup, context.device);
                        }
                        else if (string.Compare(value, "BUFFER", true) == 0)
                        {
                            result &= context.sasEffect.DrawBuffer(ref context);
                        }
                        else if (string.Compare(value, "SCENE", true) == 0)
                        {
                            result &= context.sasEffect.RaiseDrawGeometry(value, SASEffect.currentRenderGroup, context.device);
                        }
                        else if (string.Compare(value, "CANVAS", true) == 0)
                        {
                            result &= context.sasEffect.RaiseDrawCanvas(value, context.device);
                        }
                        break;

                    case Command.ScriptExternal:
                        result &= context.sasEffect.RaiseDrawGeometry(value, SASEffect.currentRenderGroup, context.device);
                        break;

                    case Command.RenderColorTarget:
                        {
                            SASRenderTargetParameter target = null;
                            if (value.Length > 0)
                            {
                                target = context.sasEffect.Parameters[value] as SASRenderTargetParameter;
                                if (target == null || target.RenderTarget == null)
                                {
                                    result = false;
                                    break;
                                }
                            }
                            context.device.SetRenderTarget(0, target != null ? target.RenderTarget : null);

                            // Leaving a target resolves it, so its texture can now be sampled.
                            if (context.colorTarget != null)
                            {
                                Texture texture = context.colorTarget.RenderTarget.GetTexture();
                                context.colorTarget.SetTextureValue(ref texture);
                            }
                            context.colorTarget = target;
                        }
                        break;

                    case Command.RenderDepthStencilTarget:
                        {
                            SASDepthStencilParameter target = null;
                            if (value.Length > 0)
                            {
                                target = context.sasEffect.Parameters[value] as SASDepthStencilParameter;
                                if (target == null || target.CurrentBuffer == null)
                                {
                                    result = false;
                                    break;
                                }
                            }

                            // The buffer in use before the script's first switch is kept by each
                            // target in turn, and comes back with an empty value.
                            DepthStencilBuffer previous = context.depthStencilTarget != null ?
                                context.depthStencilTarget.PreviousBuffer : context.device.DepthStencilBuffer;
                            if (target != null)
                            {
                                target.PreviousBuffer = previous;
                                context.device.DepthStencilBuffer = target.CurrentBuffer;
                            }
                            else
                            {
                                context.device.DepthStencilBuffer = previous;
                            }
                            context.depthStencilTarget = target;
                        }
                        break;

                    case Command.ClearSetColor:
                        {
                            SASParameter parameter = context.sasEffect.Parameters[value];
                            if (parameter == null)
                            {
                                result = false;
                                break;
                            }
                            Vector4 color;
                            parameter.GetVectorValue(out color);
                            context.clearColor = new Color(color);
                        }
                        break;

                    case Command.ClearSetDepth:
                        {
                            SASParameter parameter = context.sasEffect.Parameters[value];
                            if (parameter == null)
                            {
                                result = false;
                                break;
                            }
                            parameter.GetFloatValue(out context.clearDepth);
                        }
                        break;

                    case Command.Clear:
                        {
                            ClearOptions options;
                            if (string.Compare(value, "COLOR", true) == 0)
                                options = ClearOptions.Target;
                            else if (string.Compare(value, "DEPTH", true) == 0)
                                options = ClearOptions.DepthBuffer;
                            else
                            {
                                result = false;
                                break;
                            }
                            context.device.Clear(options, context.clearColor, context.clearDepth, 0);
                        }
                        break;

                    case Command.LoopByCount:
                        {
                            SASParameter parameter = context.sasEffect.Parameters[value];
                            int count = 0;
                            if (parameter != null)
                                parameter.GetIntValue(out count);
                            else
                                result = false;

                            if (count > 0)
                            {
                                if (loops == null)
                                    loops = new List<int>();
                                loops.Add(i + 1);
                                loops.Add(count);
                                loops.Add(0);
                            }
                            else
                            {
                                // Nothing to repeat: go on after the matching LoopEnd.
                                i = FindLoopEnd(i);
                            }
                        }
                        break;

                    case Command.LoopGetIndex:
                        {
                            SASParameter parameter = context.sasEffect.Parameters[value];
                            if (parameter == null || loops == null || loops.Count == 0)
                            {
                                result = false;
                                break;
                            }
                            int index = loops[loops.Count - 1];
                            parameter.SetIntValue(ref index);
                        }
                        break;

                    case Command.LoopEnd:
                        if (loops != null && loops.Count > 0)
                        {
                            int top = loops.Count - 3;
                            loops[top + 2]++;
                            if (loops[top + 2] < loops[top + 1])
                                i = loops[top] - 1;
                            else
                                loops.RemoveRange(top, 3);
                        }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Index of the LoopEnd closing the loop opened at start, or the last command if it has
        /// none.
        /// </summary>
        private int FindLoopEnd(int start)
        {
            int depth = 0;
            for (int i = start + 1; i < this.commands.Length; i++)
            {
                if (this.commands[i] == Command.LoopByCount)
                    depth++;
                else if (this.commands[i] == Command.LoopEnd && depth-- == 0)
                    return i;
            }
            return this.commands.Length - 1;
        }

        /// <summary>
        /// Draws the object's primitives with the current pass.
        /// </summary>
        private static bool DrawPrimitives(ref Context context)
        {
            if (context.sasPass == null)
                return false;

            EffectPass pass = context.sasPass.Pass;
            pass.Begin();
            if (context.indexedVertices)
            {
                context.device.DrawIndexedPrimitives(context.primitiveType,
                                                     context.baseVertex, 0, context.numVertices,
                                                     context.startIndex, context.primitiveCount);
            }
            else
            {
                context.device.DrawPrimitives(context.primitiveType,
                                              context.baseVertex, context.primitiveCount);
            }
            pass.End();
            return true;
        }
    }
}

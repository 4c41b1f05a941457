using System;
using System.Collections.Generic;

namespace Tomahawk.Runtime.Rendering.Materials
{
    /// <summary>
    /// The parameters of a SASEffect by name, ignoring case. Asking for a name the effect does
    /// not have gives null.
    /// </summary>
    public class SASParameterCollection
    {
        private Dictionary<string, SASParameter> table = new Dictionary<string, SASParameter>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The parameters in the effect's order.
        /// </summary>
        internal List<SASParameter> list = new List<SASParameter>();

        public SASParameter this[string name]
        {
            get
            {
                SASParameter parameter = null;
                this.table.TryGetValue(name, out parameter);
                return parameter;
            }
        }

        internal void Add(SASParameter parameter)
        {
            this.list.Add(parameter);
            this.table[parameter.Name] = parameter;
        }
    }
}

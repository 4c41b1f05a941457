namespace Tomahawk.Resources.Physics
{
    /// <summary>
    /// Unique ID for every physics material.
    /// </summary>
    public enum MaterialID
    {
        Unset,
        UserDefined,

        NotBouncySmooth,
        NotBouncyNormal,
        NotBouncyRough,

        NormalSmooth,
        NormalNormal,
        NormalRough,

        BouncySmooth,
        BouncyNormal,
        BouncyRough,

        /// <summary>
        /// Count of the entries above, not a real material; keep it last when adding new ones.
        /// </summary>
        NumMaterialTypes,
    }
}

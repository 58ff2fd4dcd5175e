/*
 * Option enums for mesh combining: lightmap UV2 handling, bake output target and renderer kind.
 */
namespace DigitalOpus.MB.Core
{
    public enum MB2_LightmapOptions
    {
        preserve_current_lightmapping,
        ignore_UV2,
        copy_UV2_unchanged,
        generate_new_UV2_layout,
    }

    public enum MB2_OutputOptions
    {
        bakeIntoSceneObject,
        bakeMeshAssetsInPlace,
        bakeIntoPrefab,
    }

    /// <summary>
    /// Member numbers differ from MB2_OutputOptions: bakeIntoPrefab is 0 here and 2 there.
    /// </summary>
    public enum MB_OutputOptions
    {
        bakeIntoPrefab,
        bakeMeshsInPlace,
        bakeTextureAtlasesOnly,
        bakeIntoSceneObject,
    }

    public enum MB_RenderType
    {
        meshRenderer,
        skinnedMeshRenderer,
    }
}

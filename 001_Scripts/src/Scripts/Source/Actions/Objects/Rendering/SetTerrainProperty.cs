/*
 * Writes one chosen setting of a Terrain, or of the TerrainData it references, each time the
 * action runs. Unlike the per-property fields of the other property actions, values are grouped by
 * type: boolean properties read _boolValue, integer ones _intValue, and so on, each passed through
 * _valueVar.GetValue. OnExecute uses the serialized _target first and asks _targetVar only when
 * that is null, then switches on _property. Properties prefixed TerrainData_ write into
 * terrain.terrainData rather than into the Terrain itself.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace PelreLia
{
    [AddComponentMenu("")]
	[Help("en", "Sets a property of the specified Terrain component.")]
	[Help("es", "Modifica una propiedad del componente Terrain especificado.")]
    public sealed class SetTerrainProperty : Action
    {
        /// <summary>
        /// Picks both the property written and the typed field below that supplies its value.
        /// </summary>
        [SerializeField] private Property     _property;
        
        [SerializeField] private Terrain      _target;
        [SerializeField] private Variable     _targetVar;
        
        /// <summary>
        /// These typed value slots are shared across properties. With _property on BasemapDistance
        /// and _floatValue at 50, switching to TreeDistance keeps 50 and writes it there, because
        /// both cases read _floatValue.
        /// </summary>
        [SerializeField] private bool         _boolValue;
        [SerializeField] private int          _intValue;
        /// <summary>
        /// _floatValue feeds every float property, from distances such as BasemapDistance to
        /// densities and the waving grass settings.
        /// </summary>
        [SerializeField] private float        _floatValue;
        [SerializeField] private Vector3      _vector3Value;
        /// <summary>
        /// Holds the scale-offset vectors for both baked and realtime lightmaps.
        /// </summary>
        [SerializeField] private Vector4      _vector4Value;
        [SerializeField] private ShadowCastingMode         _shadowCastingModeValue;
        [SerializeField] private TerrainRenderFlags        _terrainRenderFlagsValue;
        [SerializeField] private Color        _colorValue;
        [SerializeField] private Material     _materialValue;
        [SerializeField] private TerrainData  _terrainDataValue;
        [SerializeField] private ReflectionProbeUsage _reflectionProbeUsageValue;

        [SerializeField] private Variable     _valueVar;

        protected override void OnReset()
		{
			// Null when the GameObject has no Terrain; OnExecute then turns to _targetVar.
			_target = gameObject.GetComponent<Terrain>();
		}

        protected override void OnExecute()
        {
            // An assigned _target takes precedence, so _targetVar is consulted only while _target
            // is null, and that null is what it receives as the argument.
            var terrain = _target;
            if (terrain == null) terrain = _targetVar.GetComponent<Terrain>(_target);

            // Unity's overloaded == also treats a destroyed Terrain as null, so in that case the
            // action does nothing.
            if (terrain == null) return;
            
            // There is no default branch, so a value with no case leaves the terrain unchanged.
            switch(_property)
            {
                case Property.AllowAutoConnect: 
                    // allowAutoConnect works together with groupingID: only terrains that share a
                    // grouping ID connect when auto-connect is allowed.
                    terrain.allowAutoConnect = _valueVar.GetValue(_boolValue);
                    break;
                case Property.BasemapDistance: 
                    terrain.basemapDistance = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.ShadowCastingMode: 
                    terrain.shadowCastingMode = (ShadowCastingMode)_valueVar.GetValue(_shadowCastingModeValue); 
                    break;
                case Property.CollectDetailPatches: 
                    terrain.collectDetailPatches = _valueVar.GetValue(_boolValue); 
                    break;
                case Property.DetailObjectDensity: 
                    terrain.detailObjectDensity = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.DetailObjectDistance: 
                    terrain.detailObjectDistance = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.DrawHeightmap: 
                    terrain.drawHeightmap = _valueVar.GetValue(_boolValue); 
                    break;
                case Property.DrawInstanced: 
                    terrain.drawInstanced = _valueVar.GetValue(_boolValue); 
                    break;
                case Property.DrawTreesAndFoliage: 
                    terrain.drawTreesAndFoliage = _valueVar.GetValue(_boolValue); 
                    break;
                case Property.EditorRenderFlags:
                    terrain.editorRenderFlags = (TerrainRenderFlags)_valueVar.GetValue(_terrainRenderFlagsValue);
                    break;
                case Property.FreeUnusedRenderingResources: 
                    terrain.freeUnusedRenderingResources = _valueVar.GetValue(_boolValue); 
                    break;
                case Property.GroupingID: 
                    terrain.groupingID = _valueVar.GetValue(_intValue); 
                    break;
                case Property.HeightmapMaximumLOD: 
                    terrain.heightmapMaximumLOD = _valueVar.GetValue(_intValue); 
                    break;
                case Property.HeightmapPixelError: 
                    terrain.heightmapPixelError = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.LegacyShininess: 
                    break;
                case Property.LegacySpecular: 
                    break;
                case Property.LightmapIndex: 
                    terrain.lightmapIndex = _valueVar.GetValue(_intValue); 
                    break;
                case Property.LightmapScaleOffset: 
                    terrain.lightmapScaleOffset = _valueVar.GetValue(_vector4Value); 
                    break;
                case Property.MaterialTemplate: 
                    // Material and TerrainData use the generic GetValue<T> overload instead of the
                    // as casts seen in the other property actions.
                    terrain.materialTemplate = _valueVar.GetValue<Material>(_materialValue); 
                    break;
                case Property.MaterialType: 
                    break;
                case Property.PatchBoundsMultiplier: 
                    // patchBoundsMultiplier scales each patch's bounding box per axis, and it
                    // takes its value from _vector3Value.
                    terrain.patchBoundsMultiplier = _valueVar.GetValue(_vector3Value); 
                    break;
                case Property.PreserveTreePrototypeLayers: 
                    terrain.preserveTreePrototypeLayers = _valueVar.GetValue(_boolValue); 
                    break;
                case Property.RealtimeLightmapIndex: 
                    terrain.realtimeLightmapIndex = _valueVar.GetValue(_intValue); 
                    break;
                case Property.RealtimeLightmapScaleOffset: 
                    // Shares _vector4Value with the baked LightmapScaleOffset case above.
                    terrain.realtimeLightmapScaleOffset = _valueVar.GetValue(_vector4Value); 
                    break;
                case Property.ReflectionProbeUsage: 
                    terrain.reflectionProbeUsage = (ReflectionProbeUsage)_valueVar.GetValue(_reflectionProbeUsageValue); 
                    break;
                case Property.TerrainData: 
                    // Replacing terrainData redirects every later TerrainData_ case, because those
                    // cases read through this reference. To change settings on a new asset, set
                    // TerrainData in an earlier run.
                    terrain.terrainData = _valueVar.GetValue<TerrainData>(_terrainDataValue); 
                    break;
                case Property.TerrainData_AlphamapResolution: 
                    // The TerrainData_ cases need terrain.terrainData to be assigned. They change
                    // that TerrainData object itself, so every terrain referencing the same object
                    // sees the change.
                    terrain.terrainData.alphamapResolution = _valueVar.GetValue(_intValue); 
                    break;
                case Property.TerrainData_BaseMapResolution: 
                    terrain.terrainData.baseMapResolution = _valueVar.GetValue(_intValue); 
                    break;
                case Property.TerrainData_DetailPrototypes: 
                    break;
                case Property.TerrainData_HeightmapResolution: 
                    // The heightmap, alphamap and basemap resolutions all take integers from the
                    // shared _intValue slot, the same one used by LightmapIndex and GroupingID.
                    terrain.terrainData.heightmapResolution = _valueVar.GetValue(_intValue); 
                    break;
                case Property.TerrainData_Size: 
                    // size shares _vector3Value with PatchBoundsMultiplier; it is the terrain's
                    // width, height and length in world units.
                    terrain.terrainData.size = _valueVar.GetValue(_vector3Value); 
                    break;
                case Property.TerrainData_TerrainLayers: 
                    break;
                case Property.TerrainData_Thickness: 
                    terrain.terrainData.thickness = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.TerrainData_TreeInstances: 
                    break;
                case Property.TerrainData_TreePrototypes: 
                    break;
                case Property.TerrainData_WavingGrassAmount: 
                    // The three waving grass floats come from one _floatValue slot, so setting all
                    // three takes three runs, each with its own value typed in.
                    terrain.terrainData.wavingGrassAmount = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.TerrainData_WavingGrassSpeed: 
                    terrain.terrainData.wavingGrassSpeed = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.TerrainData_WavingGrassStrength: 
                    terrain.terrainData.wavingGrassStrength = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.TerrainData_WavingGrassTint: 
                    terrain.terrainData.wavingGrassTint = _valueVar.GetValue(_colorValue); 
                    break;
                case Property.TreeBillboardDistance: 
                    // The tree distances and multipliers from here on are floats read from
                    // _floatValue; only TreeMaximumFullLODCount takes _intValue.
                    terrain.treeBillboardDistance = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.TreeCrossFadeLength: 
                    terrain.treeCrossFadeLength = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.TreeDistance: 
                    terrain.treeDistance = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.TreeLODBiasMultiplier: 
                    terrain.treeLODBiasMultiplier = _valueVar.GetValue(_floatValue); 
                    break;
                case Property.TreeMaximumFullLODCount: 
                    terrain.treeMaximumFullLODCount = _valueVar.GetValue(_intValue); 
                    break;
            }
        }

        /// <summary>
        /// Members are serialized by position, so new ones should be appended at the end. The
        /// TerrainData_ prefix marks properties that are written into the referenced TerrainData.
        /// </summary>
        public enum Property
        {
            AllowAutoConnect,
            BasemapDistance,
            ShadowCastingMode,
            CollectDetailPatches,
            DetailObjectDensity,
            DetailObjectDistance,
            DrawHeightmap,
            DrawInstanced,
            DrawTreesAndFoliage,
            EditorRenderFlags,
            FreeUnusedRenderingResources,
            GroupingID,
            HeightmapMaximumLOD,
            HeightmapPixelError,
            LegacyShininess,
            LegacySpecular,
            LightmapIndex,
            LightmapScaleOffset,
            MaterialTemplate,
            MaterialType,
            PatchBoundsMultiplier,
            PreserveTreePrototypeLayers,
            RealtimeLightmapIndex,
            RealtimeLightmapScaleOffset,
            ReflectionProbeUsage,
            TerrainData,
            TerrainData_AlphamapResolution,
            TerrainData_BaseMapResolution,
            TerrainData_DetailPrototypes,
            TerrainData_HeightmapResolution,
            TerrainData_Size,
            TerrainData_TerrainLayers,
            TerrainData_Thickness,
            TerrainData_TreeInstances,
            TerrainData_TreePrototypes,
            TerrainData_WavingGrassAmount,
            TerrainData_WavingGrassSpeed,
            TerrainData_WavingGrassStrength,
            TerrainData_WavingGrassTint,
            TreeBillboardDistance,
            TreeCrossFadeLength,
            TreeDistance,
            TreeLODBiasMultiplier,
            TreeMaximumFullLODCount
        }
    }
}

/*
 * Writes one chosen property of a SpriteRenderer each time the action runs. OnReset takes the
 * SpriteRenderer on the same GameObject as the default target. OnExecute resolves the renderer
 * through _targetVar, returns quietly when there is none, and switches on _property. The switch
 * picks which serialized value field is passed through _valueVar and assigned. Every case but
 * ProbeAnchor uses GetValue; ProbeAnchor resolves a component instead, and the other
 * reference-type cases narrow their result with as.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified SpriteRenderer.")]
    [Help("es", "Modifica una propiedad del componente SpriteRenderer especificado.")]
    public sealed class SetSpriteRendererProperty : Action
    {
        [SerializeField] private Property _property;
        [SerializeField] private SpriteRenderer _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private float _adaptiveModeThresholdValue;
        [SerializeField] private Color _colorValue;
        [SerializeField] private SpriteDrawMode _drawModeValue;
        [SerializeField] private bool _enabledValue;
        /// <summary>
        /// Shared by FlipX and FlipY, so one checkbox value serves whichever axis _property names.
        /// </summary>
        [SerializeField] private bool _flipValue;
        [SerializeField] private int _lightmapIndexValue;
        [SerializeField] private Vector4 _lightmapScaleOffsetValue;
        [SerializeField] private Material _materialValue;
        [SerializeField] private SpriteMaskInteraction _maskInteractionValue;
        [SerializeField] private Transform _probeAnchorValue;
        [SerializeField] private Vector4 _realtimeLightmapScaleOffsetValue;
        [SerializeField] private bool _receiveShadowsValue;
        [SerializeField] private ReflectionProbeUsage _reflectionProbeUsageValue;
        [SerializeField] private ShadowCastingMode _shadowCastingModeValue;
        [SerializeField] private Material _sharedMaterialValue;
        [SerializeField] private Vector2 _sizeValue;
        [SerializeField] private int _sortingLayerIDValue;
        [SerializeField] private string _sortingLayerNameValue;
        [SerializeField] private int _sortingOrderValue;
        [SerializeField] private Sprite _spriteValue;
        [SerializeField] private LightProbeUsage _lightProbeUsageValue;
        [SerializeField] private SpriteTileMode _tileModeValue;
        /// <summary>
        /// Consulted for every property, and each case passes its own typed field as the argument.
        /// </summary>
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            // GetComponent gives null when the GameObject has no SpriteRenderer, which leaves the
            // target empty until one is assigned.
            _target = gameObject.GetComponent<SpriteRenderer>();
        }

        protected override void OnExecute()
        {
            var renderer = _targetVar.GetComponent<SpriteRenderer>(_target);

            if (renderer == null) return;

            switch (_property)
            {
                // adaptiveModeThreshold only matters when the renderer uses the Adaptive tile
                // mode, which TileMode sets in a separate run.
                case Property.AdaptiveModeThreshold: renderer.adaptiveModeThreshold = _valueVar.GetValue(_adaptiveModeThresholdValue); break;
                case Property.Color: renderer.color = _valueVar.GetValue(_colorValue); break;
                case Property.DrawMode: renderer.drawMode = (SpriteDrawMode)_valueVar.GetValue(_drawModeValue); break;
                case Property.Enabled: renderer.enabled = _valueVar.GetValue(_enabledValue); break;
                case Property.FlipX: renderer.flipX = _valueVar.GetValue(_flipValue); break;
                case Property.FlipY: renderer.flipY = _valueVar.GetValue(_flipValue); break;
                // The lightmap index and the two scale-offset vectors are written as given, with
                // no range check here.
                case Property.LightmapIndex: renderer.lightmapIndex = _valueVar.GetValue(_lightmapIndexValue); break;
                case Property.LightmapScaleOffset: renderer.lightmapScaleOffset = _valueVar.GetValue(_lightmapScaleOffsetValue); break;
                case Property.LightProbeUsage: renderer.lightProbeUsage = (LightProbeUsage)_valueVar.GetValue(_lightProbeUsageValue); break;
                case Property.MaskInteraction: renderer.maskInteraction = (SpriteMaskInteraction)_valueVar.GetValue(_maskInteractionValue); break;
                // as Material yields null for any other resolved object, and that null is
                // assigned.
                case Property.Material: renderer.material = _valueVar.GetValue(_materialValue) as Material; break;
                // Here _valueVar is asked for a Transform component, with _probeAnchorValue as the
                // argument, instead of for a value.
                case Property.ProbeAnchor: renderer.probeAnchor = _valueVar.GetComponent<Transform>(_probeAnchorValue); break;
                case Property.RealtimeLightmapScaleOffset: renderer.realtimeLightmapScaleOffset = _valueVar.GetValue(_realtimeLightmapScaleOffsetValue); break;
                case Property.ReceiveShadows: renderer.receiveShadows = _valueVar.GetValue(_receiveShadowsValue); break;
                case Property.ReflectionProbeUsage: renderer.reflectionProbeUsage = (ReflectionProbeUsage)_valueVar.GetValue(_reflectionProbeUsageValue); break;
                case Property.ShadowCastingMode: renderer.shadowCastingMode = (ShadowCastingMode)_valueVar.GetValue(_shadowCastingModeValue); break;
                case Property.SharedMaterial: renderer.sharedMaterial = _valueVar.GetValue(_sharedMaterialValue) as Material; break;
                // size takes effect only in the Sliced and Tiled draw modes, which DrawMode sets
                // in a separate run.
                case Property.Size: renderer.size = _valueVar.GetValue(_sizeValue); break;
                // SortingLayerID and SortingLayerName both select the sorting layer, so whichever
                // one runs last decides it.
                case Property.SortingLayerID: renderer.sortingLayerID = _valueVar.GetValue(_sortingLayerIDValue); break;
                case Property.SortingLayerName: renderer.sortingLayerName = _valueVar.GetValue(_sortingLayerNameValue); break;
                case Property.SortingOrder: renderer.sortingOrder = _valueVar.GetValue(_sortingOrderValue); break;
                // A non-Sprite result becomes null through as, and assigning it removes the sprite
                // from the renderer.
                case Property.Sprite: renderer.sprite = _valueVar.GetValue(_spriteValue) as Sprite; break;
                case Property.TileMode: renderer.tileMode = (SpriteTileMode)_valueVar.GetValue(_tileModeValue); break;
            }
        }

        /// <summary>
        /// The switch order differs from the member order here. The serialized _property stores the
        /// member's position, so inserting or reordering members would change which property
        /// existing actions set.
        /// </summary>
        public enum Property
        {
            Color,
            Enabled,
            LightmapIndex,
            LightmapScaleOffset,
            Material,
            Materials,
            ProbeAnchor,
            RealtimeLightmapScaleOffset,
            ReceiveShadows,
            ReflectionProbeUsage,
            ShadowCastingMode,
            SharedMaterial,
            SharedMaterials,
            SortingLayerID,
            SortingLayerName,
            SortingOrder,
            Sprite,
            LightProbeUsage,
            FlipX,
            FlipY,
            AdaptiveModeThreshold,
            DrawMode,
            MaskInteraction,
            Size,
            TileMode
        }
    }
}

using UnityEditor;

namespace PelreLia {
    [CustomEditor(typeof(GetWebRequestProperty), true)]
    internal sealed class GetWebRequestEditor : FunctionEditor {
        private SerializedProperty _source, _sourceVar;
        private SerializedProperty _property;
        private static string[] _properties = EnumUtils.EnumToStringArray(typeof(GetWebRequestProperty.Property), true);
        protected override void OnActionGUI() {
            PropertyField("Source", _source, _sourceVar, typeof(WebRequest));
            PropertyField("Property", _property, _properties);
            switch((GetWebRequestProperty.Property) _property.enumValueIndex) {
                case GetWebRequestProperty.Property.Error:
                    OutputField(DataType.String);
                break;
                case GetWebRequestProperty.Property.IsCompleted:
                    OutputField(DataType.Float);
                break;
                case GetWebRequestProperty.Property.Method:
                    OutputField(DataType.String);
                break;
                case GetWebRequestProperty.Property.Progress:
                    OutputField(DataType.Long);
                break;
                case GetWebRequestProperty.Property.ResponseCode:
                    OutputField(DataType.Long);
                break;
                case GetWebRequestProperty.Property.ResponseLength:
                    OutputField(DataType.Long);
                break;
                case GetWebRequestProperty.Property.MethodType:
                    OutputField(typeof(WebRequest.Method));
                break;
                case GetWebRequestProperty.Property.Timeout:
                    OutputField(DataType.Integer);
                break;
                case GetWebRequestProperty.Property.Total:
                    OutputField(DataType.Long);
                break;
                case GetWebRequestProperty.Property.UploadProgress:
                    OutputField(DataType.Float);
                break;
                case GetWebRequestProperty.Property.Url:
                    OutputField(DataType.String);
                break;
            }
        }
    }
}

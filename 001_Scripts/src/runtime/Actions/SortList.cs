/*
 * Sorts a List in place, choosing a comparison routine from the list's data type; the direction
 * and an integer criterion come from the Inspector. OnExecute turns the configured direction into
 * a flag and passes it, with the criterion, to the static Execute, which other code can also call
 * directly. Every routine runs the same exchange sort: each position i is compared with every
 * later position j, and the two values are exchanged through SwapValues whenever the pair is out
 * of order. The criterion integer matters only for Vector2, Vector3, Rect and Color lists, where
 * it is cast to the matching enum; the other types ignore it.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Sorts the items in the specified List.")]
    [Help("es",
        "Ordena los elementos de la lista (List) especificada.")]
    public sealed class SortList : ListAction
    {
        /// <summary>
        /// Selects the direction; OnExecute passes Descending to Execute as the desc flag and
        /// treats every other value as ascending.
        /// </summary>
        [SerializeField] SortingType _sortingType;
        
        public enum SortingType
        {
            Ascending,
            Descending
        }

        /// <summary>
        /// Stored as a plain int so one field can serve all four criterion enums below. Execute
        /// casts it by data type, so the same number means different components per type: 1 is X
        /// for Vector2, XY for Vector3, Position for Rect and RGB for Color.
        /// </summary>
        [SerializeField] int _criterion;

        /// <summary>
        /// In combined members such as XY, a pair counts as out of order only when every named
        /// component of the earlier value is strictly greater than the later one.
        /// </summary>
        public enum Vector2Criterion
        {
            XY,
            X,
            Y
        }

        public enum Vector3Criterion
        {
            XYZ,
            XY,
            XZ,
            YZ,
            X,
            Y,
            Z
        }

        public enum RectCriterion
        {
            PositionSize,
            Position,
            Size,
            X,
            Y,
            Width,
            Height
        }

        public enum ColorCriterion
        {
            RGBA,
            RGB,
            R,
            G,
            B,
            A
        }

        protected override void OnExecute()
        {
            Execute(GetList(), _sortingType == SortingType.Descending, _criterion);
        }

        /// <summary>
        /// A null list is ignored. Data types with no case here fall through the switch, and the
        /// list is left unchanged.
        /// </summary>
        public static void Execute(List list, bool desc, int criterion)
        {
            if (list == null)
                return;

            switch (list.dataType)
            {
                // Tag and String lists share the text comparison.
                case DataType.Tag:
                case DataType.String:
                    SortString(list, desc);
                    break;
                // All five of these types are read back through GetIntAt and compared as integers.
                case DataType.Layer:
                case DataType.Toggle:
                case DataType.Integer:
                case DataType.Boolean:
                case DataType.Enum:
                    SortInteger(list, desc);
                    break;
                case DataType.Float:
                    SortFloat(list, desc);
                    break;
                case DataType.Vector2:
                    SortVector2(list, desc, (Vector2Criterion)criterion);
                    break;
                case DataType.Vector3:
                    SortVector3(list, desc, (Vector3Criterion)criterion);
                    break;
                case DataType.Rect:
                    SortRect(list, desc, (RectCriterion)criterion);
                    break;
                case DataType.Color:
                    SortColor(list, desc, (ColorCriterion)criterion);
                    break;
            }
        }

        /// <summary>
        /// sign is the CompareTo result that marks a pair as out of order: 1 when ascending, -1
        /// when descending. A pair is exchanged only when CompareTo returns exactly that value, so
        /// equal strings never move.
        /// </summary>
        static void SortString(List list, bool desc)
        {
            int sign = desc ? -1 : 1;

            // With a consistent ordering, after each inner loop position i holds the smallest
            // value of the remaining part (the largest when descending). One position is fixed per
            // outer pass, so the work grows with the square of Count.
            for (int i = 0; i < list.Count; ++i)
            {
                for (int j = i + 1; j < list.Count; ++j)
                {
                    if (list.GetStringAt(i).CompareTo(list.GetStringAt(j)) == sign)
                        list.SwapValues(i, j);
                }
            }
        }

        /// <summary>
        /// Ascending example with [5, 3]: 5.CompareTo(3) gives 1, which matches sign 1, so the
        /// values are exchanged to give [3, 5]. When descending, sign is -1 and the pair stays as
        /// it is.
        /// </summary>
        static void SortInteger(List list, bool desc)
        {
            int sign = desc ? -1 : 1;

            for (int i = 0; i < list.Count; ++i)
            {
                for (int j = i + 1; j < list.Count; ++j)
                {
                    if (list.GetIntAt(i).CompareTo(list.GetIntAt(j)) == sign)
                        list.SwapValues(i, j);
                }
            }
        }

        /// <summary>
        /// Same exchange scheme as SortInteger, applied to float values.
        /// </summary>
        static void SortFloat(List list, bool desc)
        {
            int sign = desc ? -1 : 1;

            for (int i = 0; i < list.Count; ++i)
            {
                for (int j = i + 1; j < list.Count; ++j)
                {
                    if (list.GetFloatAt(i).CompareTo(list.GetFloatAt(j)) == sign)
                        list.SwapValues(i, j);
                }
            }
        }

        /// <summary>
        /// Vector routines compute a swap flag instead of calling CompareTo. The flag is true when
        /// the earlier value is strictly greater on the chosen components. Example with X, (3,0) at
        /// i and (1,5) at j: 3 &gt; 1, so the values are exchanged. With XY the same pair stays,
        /// because 0 &gt; 5 is false.
        /// </summary>
        static void SortVector2(List list, bool desc, Vector2Criterion criterion)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                for (int j = i + 1; j < list.Count; ++j)
                {
                    // Both values are read again on every inner step because an earlier exchange
                    // may have replaced the value at i.
                    Vector2 v0 = list.GetVector2At(i);
                    Vector2 v1 = list.GetVector2At(j);

                    bool swap = false;

                    switch (criterion)
                    {
                        case Vector2Criterion.XY:
                            swap = v0.x > v1.x && v0.y > v1.y;
                            break;

                        case Vector2Criterion.X:
                            swap = v0.x > v1.x;
                            break;

                        case Vector2Criterion.Y:
                            swap = v0.y > v1.y;
                            break;
                    }

                    // Descending uses the plain inverse of the ascending test. Pairs that are
                    // equal on the chosen components therefore count as out of order and are
                    // exchanged.
                    swap = desc ? !swap : swap;

                    if (swap)
                        list.SwapValues(i, j);
                }
            }
        }

        /// <summary>
        /// Same swap-flag scheme as SortVector2. The two- and three-letter criteria require every
        /// named axis to be strictly greater.
        /// </summary>
        static void SortVector3(List list, bool desc, Vector3Criterion criterion)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                for (int j = i + 1; j < list.Count; ++j)
                {
                    Vector3 v0 = list.GetVector3At(i);
                    Vector3 v1 = list.GetVector3At(j);

                    bool swap = false;

                    switch (criterion)
                    {
                        case Vector3Criterion.XYZ:
                            swap = v0.x > v1.x && v0.y > v1.y && v0.z > v1.z;
                            break;

                        case Vector3Criterion.XY:
                            swap = v0.x > v1.x && v0.y > v1.y;
                            break;

                        case Vector3Criterion.XZ:
                            swap = v0.x > v1.x && v0.z > v1.z;
                            break;

                        case Vector3Criterion.YZ:
                            swap = v0.y > v1.y && v0.z > v1.z;
                            break;

                        case Vector3Criterion.X:
                            swap = v0.x > v1.x;
                            break;

                        case Vector3Criterion.Y:
                            swap = v0.y > v1.y;
                            break;

                        case Vector3Criterion.Z:
                            swap = v0.z > v1.z;
                            break;
                    }

                    swap = desc ? !swap : swap;

                    if (swap)
                        list.SwapValues(i, j);
                }
            }
        }

        /// <summary>
        /// Position compares x and y, Size compares width and height, and PositionSize requires all
        /// four fields to be greater.
        /// </summary>
        static void SortRect(List list, bool desc, RectCriterion criterion)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                for (int j = i + 1; j < list.Count; ++j)
                {
                    Rect r0 = list.GetRectAt(i);
                    Rect r1 = list.GetRectAt(j);

                    bool swap = false;

                    switch (criterion)
                    {
                        case RectCriterion.PositionSize:
                            swap = r0.x > r1.x && r0.y > r1.y && r0.width > r1.width && r0.height > r1.height;
                            break;

                        case RectCriterion.Position:
                            swap = r0.x > r1.x && r0.y > r1.y;
                            break;

                        case RectCriterion.Size:
                            swap = r0.width > r1.width && r0.height > r1.height;
                            break;

                        case RectCriterion.X:
                            swap = r0.x > r1.x;
                            break;

                        case RectCriterion.Y:
                            swap = r0.y > r1.y;
                            break;

                        case RectCriterion.Width:
                            swap = r0.width > r1.width;
                            break;

                        case RectCriterion.Height:
                            swap = r0.height > r1.height;
                            break;
                    }

                    swap = desc ? !swap : swap;

                    if (swap)
                        list.SwapValues(i, j);
                }
            }
        }

        /// <summary>
        /// RGB leaves alpha out of the test, while RGBA includes it alongside the three colour
        /// channels.
        /// </summary>
        static void SortColor(List list, bool desc, ColorCriterion criterion)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                for (int j = i + 1; j < list.Count; ++j)
                {
                    Color c0 = list.GetColorAt(i);
                    Color c1 = list.GetColorAt(j);

                    bool swap = false;

                    switch (criterion)
                    {
                        case ColorCriterion.RGBA:
                            swap = c0.r > c1.r && c0.g > c1.g && c0.b > c1.b && c0.a > c1.a;
                            break;

                        case ColorCriterion.RGB:
                            swap = c0.r > c1.r && c0.g > c1.g && c0.b > c1.b;
                            break;

                        case ColorCriterion.R:
                            swap = c0.r > c1.r;
                            break;

                        case ColorCriterion.G:
                            swap = c0.g > c1.g;
                            break;

                        case ColorCriterion.B:
                            swap = c0.b > c1.b;
                            break;

                        case ColorCriterion.A:
                            swap = c0.a > c1.a;
                            break;
                    }

                    swap = desc ? !swap : swap;

                    if (swap)
                        list.SwapValues(i, j);
                }
            }
        }
    }
}

using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.Opening;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter
{
    public class EndLengthen
    {
        /// <summary>
        /// <para>The type of lengthening applied to this end.</para>
        /// </summary>
        public EndLengthenType LengthenType;

        /// <summary>
        /// Fixed at construction; only the lengthen type and settings can change afterwards.
        /// </summary>
        public readonly Plane Plane;

        public AdditionalSerializableSettingsBase Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="EndLengthen"/>.
        /// </summary>
        /// <param name="plane">The plane the end is lengthened to.</param>
        /// <param name="lengthenType">
        /// <inheritdoc cref="LengthenType" path="summary"/> Default value is <see cref="EndLengthenType.AutoCalculatedFromProfile"/>.
        /// </param>
        public EndLengthen(Plane plane, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
        {
            Plane = plane;
            LengthenType = lengthenType;
        }

        /// <inheritdoc cref="EndLengthen(Plane, EndLengthenType)" />
        public EndLengthen(XYZ normal, XYZ origin, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
        {
            Plane = Plane.CreateByNormalAndOrigin(normal, origin);
            LengthenType = lengthenType;
        }

        /// <summary>
        /// Always returns a new instance marked ExternallyLengthenedByOtherElements. Its origin is
        /// origin moved distance times normal, e.g. origin (0,0,0), normal (0,0,1) and distance 2
        /// give (0,0,2).
        /// </summary>
        public static EndLengthen CreateOrSetToPoint(
            EndLengthen endLengthen,
            XYZ origin, 
            XYZ normal, 
            double distance)
        {
            return new EndLengthen(normal, 
                (origin + normal * distance), 
                EndLengthenType.ExternallyLengthenedByOtherElements);
        }

        public void SetSetting<T>(string key, T value)
        {
            // Settings stays null until the first setting is stored, so readers must allow for
            // null.
            if(Settings == null)
                Settings = new AdditionalSerializableSettingsBase();

            Settings.SetSerializedSetting(key, value);
        }
    }
}

/*
 * Contract for entities drawn as contours: they report a value range as a Vector2F, build contours
 * from a ColorRamp, render by ramp ID, and sample values.
 */
using TeldeVo.Geometry;
using TeldeVo.Utilities;

namespace TeldeVo.Entities {
    public interface IContourable {
        Vector2F GetMaxMinValue();
        void GenerateContour(ColorRamp colorRamp);
        void RenderContour(ViewerControl viewer, uint colorRampID);
        float GetContourValueAt(Vector pos);
        void SetColorRampID(uint index);
        uint GetColorRampID();
        bool IsContourValueChanged();
    }
}

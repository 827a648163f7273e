/*
 * Contract for 2D entities drawn into a ViewerControl at a float layer.
 */
namespace TeldeVo.Entities {
    public interface IRender2D {
        void MapToWindow();
        void Render(ViewerControl viewer, float layer);
        void RenderWithAttribute(ViewerControl viewer, float layer);
    }
}

/*
 * Contract for entities drawn inside a Widget2D at a given integer indent.
 */
using TeldeVo.Widgets;

namespace TeldeVo.Entities
{
    public interface IRenderInWidget2D
    {
        void Render(ViewerControl viewer, Widget2D widget2D, int indent);
    }
}

/*
 * Contract for entities that store a texture ID and render with it.
 */
namespace TeldeVo.Entities {
    public interface ITextureable {      
        void RenderTexture(ViewerControl viewer, uint index);
        void SetTextureID(uint index);
        uint GetTextureID();
    }
}

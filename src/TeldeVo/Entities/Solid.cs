/*
 * Adds no members of its own to Polygons; Clone creates an empty Solid and fills it with
 * Copy(this), so the copy stays a Solid.
 */
using System;
using TeldeVo.Geometry;

namespace TeldeVo.Entities
{
    [Serializable]
    public class Solid : Polygons
    {
        public Solid() { }
        public override VTPObject Clone()
        {
            Solid solid = new Solid();
            solid.Copy(this);
            return solid;
        }
    }
}

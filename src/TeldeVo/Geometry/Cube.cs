using System;
using System.IO;

namespace TeldeVo.Geometry
{
    /// <summary>
    /// An axis-aligned box given by its minimum and maximum along x, y and z.
    /// </summary>
    [Serializable]
    public class Cube
    {
        private float _minX;
        private float _maxX;
        private float _minY;
        private float _maxY;
        private float _minZ;
        private float _maxZ;

        /// <summary>
        /// Create a box of zero size at the origin
        /// </summary>
        public Cube()
        {
        }

        /// <summary>
        /// Create a box from its bounds
        /// </summary>
        /// <param name="minX">Minimum x</param>
        /// <param name="maxX">Maximum x</param>
        /// <param name="minY">Minimum y</param>
        /// <param name="maxY">Maximum y</param>
        /// <param name="minZ">Minimum z</param>
        /// <param name="maxZ">Maximum z</param>
        public Cube(float minX, float maxX, float minY, float maxY, float minZ, float maxZ)
        {
            _minX = minX;
            _maxX = maxX;
            _minY = minY;
            _maxY = maxY;
            _minZ = minZ;
            _maxZ = maxZ;
        }

        /// <summary>Minimum x</summary>
        public float MinimumX
        {
            get { return _minX; }
            set { _minX = value; }
        }

        /// <summary>Maximum x</summary>
        public float MaximumX
        {
            get { return _maxX; }
            set { _maxX = value; }
        }

        /// <summary>Minimum y</summary>
        public float MinimumY
        {
            get { return _minY; }
            set { _minY = value; }
        }

        /// <summary>Maximum y</summary>
        public float MaximumY
        {
            get { return _maxY; }
            set { _maxY = value; }
        }

        /// <summary>Minimum z</summary>
        public float MinimumZ
        {
            get { return _minZ; }
            set { _minZ = value; }
        }

        /// <summary>Maximum z</summary>
        public float MaximumZ
        {
            get { return _maxZ; }
            set { _maxZ = value; }
        }

        /// <summary>
        /// Make the box empty (minimum above maximum), so that the first ResizeToInclude sets it
        /// to that point.
        /// </summary>
        public void Nothing()
        {
            _minX = _minY = _minZ = float.MaxValue;
            _maxX = _maxY = _maxZ = -float.MaxValue;
        }

        /// <summary>
        /// Grow the box so that it contains the point
        /// </summary>
        /// <param name="v">The point</param>
        public void ResizeToInclude(Vector v)
        {
            if (v.X < _minX) _minX = v.X;
            if (v.X > _maxX) _maxX = v.X;
            if (v.Y < _minY) _minY = v.Y;
            if (v.Y > _maxY) _maxY = v.Y;
            if (v.Z < _minZ) _minZ = v.Z;
            if (v.Z > _maxZ) _maxZ = v.Z;
        }

        /// <summary>
        /// The centre of the box
        /// </summary>
        /// <returns>the centre point</returns>
        public Vector Centroid()
        {
            return new Vector((_minX + _maxX) / 2.0f, (_minY + _maxY) / 2.0f, (_minZ + _maxZ) / 2.0f);
        }

        /// <summary>
        /// Size along x
        /// </summary>
        public float Width()
        {
            return _maxX - _minX;
        }

        /// <summary>
        /// Size along y
        /// </summary>
        public float Height()
        {
            return _maxY - _minY;
        }

        /// <summary>
        /// Size along z
        /// </summary>
        public float Depth()
        {
            return _maxZ - _minZ;
        }

        /// <summary>
        /// The largest of width, height and depth
        /// </summary>
        public float MaxSize()
        {
            return Math.Max(Width(), Math.Max(Height(), Depth()));
        }

        /// <summary>Corner (min x, min y, min z)</summary>
        public Vector C111()
        {
            return new Vector(_minX, _minY, _minZ);
        }

        /// <summary>Corner (min x, min y, max z)</summary>
        public Vector C112()
        {
            return new Vector(_minX, _minY, _maxZ);
        }

        /// <summary>Corner (min x, max y, min z)</summary>
        public Vector C121()
        {
            return new Vector(_minX, _maxY, _minZ);
        }

        /// <summary>Corner (min x, max y, max z)</summary>
        public Vector C122()
        {
            return new Vector(_minX, _maxY, _maxZ);
        }

        /// <summary>Corner (max x, min y, min z)</summary>
        public Vector C211()
        {
            return new Vector(_maxX, _minY, _minZ);
        }

        /// <summary>Corner (max x, min y, max z)</summary>
        public Vector C212()
        {
            return new Vector(_maxX, _minY, _maxZ);
        }

        /// <summary>Corner (max x, max y, min z)</summary>
        public Vector C221()
        {
            return new Vector(_maxX, _maxY, _minZ);
        }

        /// <summary>Corner (max x, max y, max z)</summary>
        public Vector C222()
        {
            return new Vector(_maxX, _maxY, _maxZ);
        }

        /// <summary>
        /// Write the bounds to a binary stream
        /// </summary>
        /// <param name="bw">The writer</param>
        public void Save(BinaryWriter bw)
        {
            bw.Write(_minX);
            bw.Write(_maxX);
            bw.Write(_minY);
            bw.Write(_maxY);
            bw.Write(_minZ);
            bw.Write(_maxZ);
        }

        /// <summary>
        /// Read the bounds from a binary stream, as written by Save
        /// </summary>
        /// <param name="br">The reader</param>
        public void Restore(BinaryReader br)
        {
            _minX = br.ReadSingle();
            _maxX = br.ReadSingle();
            _minY = br.ReadSingle();
            _maxY = br.ReadSingle();
            _minZ = br.ReadSingle();
            _maxZ = br.ReadSingle();
        }
    }
}

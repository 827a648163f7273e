using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using TeldeVo.Utilities;
using Core;

namespace TeldeVo.Widgets
{
    /// <summary>
    /// EditableBox is a class which defines an editing box said UCS and
    /// the basic algorithm of an interaction between UCS and users. 
    /// </summary>
    [Serializable]
    public class EditableBox : Widget3D
    {
        #region: Data Members

        #region: Public Enumerations

        /// <summary>
        /// Types of actions taken on the box
        /// </summary>
        public enum actionType
        {
            /// <summary>
            /// No action, no change to box
            /// </summary>
            None,
            
            /// <summary>
            /// Resize the box by moving zero or one plane
            /// </summary>
            Resize,
            
            /// <summary>
            /// Rotate the box without any translation
            /// </summary>
            Rotate,
            
            /// <summary>
            /// Slide plane in two opposite directions along an axis at same time.
            /// This operation causes the box changes without translation.
            /// </summary>
            Slide,
            
            /// <summary>
            /// Move the object screen space.
            /// </summary>
            Move,
            
            /// <summary>
            /// Rotate around local x axis. 
            /// </summary>
            RotateAroundX,
            
            /// <summary>
            /// Rotate around local y axis.
            /// </summary>
            RotateAroundY,
            
            /// <summary>
            /// Rotate around local z axis
            /// </summary>
            RotateAroundZ,
        }

        #endregion

        #region: Private Members

        /// <summary>
        /// OpenGL capability for stippled lines.
        /// </summary>
        private const int GL_LINE_STIPPLE = 0x0B24;

        /// <summary>
        /// Keeps track of the action type that user selected.
        /// </summary>
        protected actionType _action;

        
        /// <summary>
        /// Position of each of the six clip planes relative to the original
        /// center of the box (box coordinate frame).
        /// </summary>
        private float[] _positionOfClipsAtAxis;
        
        
        /// <summary>
        /// Keeps the length of a semi-plane that moves in an associated axis direction
        /// </summary>
        protected float[] _thisMoveAlongAxis;

        
        /// <summary>
        /// Indicates whether the lables XLocal, YLocal and ZLocal are shown or not.
        /// </summary>
        private bool _showAxis;

        /// <summary>
        /// Indicates whether the track line is shown or not
        /// </summary>
        private bool _showTrackLine;

        /// <summary>
        /// Indicates whether the box is shown or not. 
        /// </summary>
        private bool _showBox;

        /// <summary>
        /// General line property for UCS's axis line indicates 
        /// 6 axis in positive and negative direction of each associated axis of UCS
        /// </summary>
        private LineAttribute _attAxis;

        /// <summary>
        /// Line object for each axis of UCS which indicates 
        /// 6 axis in positive and negative direction of each associated axis of UCS
        /// </summary>
        private List<TeldeVo.Entities.Line> _axisLines;

        /// <summary>
        /// General line property for UCS's track line 
        /// </summary>
        private LineAttribute _attLine;
       
        /// <summary>
        /// A line that will be used as tracking line when editing action is taken. 
        /// </summary>
        private TeldeVo.Entities.Line _tracking;

        

        #endregion

        #region: Protected Fields

        /// <summary>
        /// Keeps track of the index of each box's sides which one is selected if there is any
        /// </summary>
        protected int _pickedID;

        
        /// <summary>
        /// Equation of each clip planes. Each row indicates one equation of one plane.
        /// Row:
        /// [0]: [1,0,0,-xmin]
        /// [1]: [-1,0,0,xmax]
        /// [2]: [0,1,0,-ymin]
        /// [3]: [0,-1,0,ymax]
        /// [4]: [0,0,1,-zmin]
        /// [5]: [0,0,-1,zmax]
        /// </summary>
        protected double[,] _equationOfClips;
        
        
        /// <summary>
        /// Save last translation of plane so that we can figure out this local translation easily.
        /// </summary>
        private float[] _lastMoveAlongAxis;

        protected float[] _startPoint;
        protected float[] _endPoint;
        #endregion

        #endregion

        #region: Constructors/Destructor

        #region: Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EditableBox"/> class with default size
        /// </summary>
        public EditableBox()
        {
            _attAxis = new LineAttribute();
            _attLine = new LineAttribute();
            _tracking = new TeldeVo.Entities.Line();

            _attAxis.Style = DashStyle.Dash;
            _attAxis.Color = Color.Black;

            _attLine.Color = Color.Yellow;
            _tracking.Color = Color.Yellow;
            // The six faces are added in index order: -X, +X, -Y, +Y, -Z, +Z. Every index-based
            // branch in this class relies on that order.
            Color pColor = Color.FromArgb(255, 255, 255, 255);

            // Left plance
            _entities.Add(new TeldeVo.Entities.Quad());

            // Right
            _entities.Add(new TeldeVo.Entities.Quad());

            // Top
            _entities.Add(new TeldeVo.Entities.Quad());

            // Bottom
            _entities.Add(new TeldeVo.Entities.Quad());

            // Front
            _entities.Add(new TeldeVo.Entities.Quad());

            // Back
            _entities.Add(new TeldeVo.Entities.Quad());

            _axisLines = new List<TeldeVo.Entities.Line>();

            //Add each axis line into list
            for(int i = 0; i < 6; i++)
            {
                TeldeVo.Entities.Line pLine = new TeldeVo.Entities.Line();
                _axisLines.Add(pLine);
            }

            _showAxis = true;
            _showTrackLine = true;
            _showBox = true;

            //Default size of clips
            _box = new TeldeVo.Geometry.Cube(-5, 5, -5, 5, -5, 5);
            
            _originalCenter = _box.Centroid();

            _positionOfClipsAtAxis = new float[6];
            // Offsets from the centroid. For the default -5..5 cube this gives -5, 5, -5, 5, -5,
            // 5.
            _positionOfClipsAtAxis[0] = _box.MinimumX - _originalCenter.X;
            _positionOfClipsAtAxis[1] = _box.MaximumX - _originalCenter.X;
            _positionOfClipsAtAxis[2] = _box.MinimumY - _originalCenter.Y;
            _positionOfClipsAtAxis[3] = _box.MaximumY - _originalCenter.Y;
            _positionOfClipsAtAxis[4] = _box.MinimumZ - _originalCenter.Z;
            _positionOfClipsAtAxis[5] = _box.MaximumZ - _originalCenter.Z;

            _equationOfClips = new double[6, 4];

            _thisMoveAlongAxis = new float[6];
            _lastMoveAlongAxis = new float[6];
            _startPoint = new float[2];
            _endPoint = new float[2];
            // With no picked face, the index is -1 until a press selects one.
            _pRotate = new Arcball();
            _pickedID = -1;
        }
        #endregion
        #endregion


        #region: Method Wrappers

        #region: Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="EditableBox"/> class with parameters
        /// </summary>
        /// <param name="xMin">The left boundary value of x axis.</param>
        /// <param name="xMax">The right boundary value of x axis.</param>
        /// <param name="yMin">The bottom value of y axis.</param>
        /// <param name="yMax">The upper bound of y axis.</param>
        /// <param name="zMin">The front bound of z axis.</param>
        /// <param name="zMax">The rear bound of z axis.</param>
        public EditableBox(float xMin, float xMax, float yMin, float yMax, float zMin, float zMax)
        {
            _attPolygon = new PolygonAttribute();
            _attAxis = new LineAttribute();
            _attLine = new LineAttribute();
            Color pColor = Color.FromArgb(255, 255, 255, 255);

            // Left plance
            _entities.Add(new TeldeVo.Entities.Quad());

            // Right
            _entities.Add(new TeldeVo.Entities.Quad());

            // Top
            _entities.Add(new TeldeVo.Entities.Quad());

            // Bottom
            _entities.Add(new TeldeVo.Entities.Quad());

            // Front
            _entities.Add(new TeldeVo.Entities.Quad());

            // Back
            _entities.Add(new TeldeVo.Entities.Quad());

            _axisLines = new List<TeldeVo.Entities.Line>();

            //Add each axis line into list
            for (int i = 0; i < 6; i++)
            {
                TeldeVo.Entities.Line pLine = new TeldeVo.Entities.Line();
                _axisLines.Add(pLine);
            }

            _showAxis = true;
            _tracking = new TeldeVo.Entities.Line();
            _showTrackLine = false;
            _showBox = true;
            _box = new TeldeVo.Geometry.Cube(xMin, xMax, yMin, yMax, zMin, zMax);
            
            _originalCenter = _box.Centroid();

            _positionOfClipsAtAxis = new float[6];
            _positionOfClipsAtAxis[0] = _box.MinimumX - _originalCenter.X;
            _positionOfClipsAtAxis[1] = _box.MaximumX - _originalCenter.X;
            _positionOfClipsAtAxis[2] = _box.MinimumY - _originalCenter.Y;
            _positionOfClipsAtAxis[3] = _box.MaximumY - _originalCenter.Y;
            _positionOfClipsAtAxis[4] = _box.MinimumZ - _originalCenter.Z;
            _positionOfClipsAtAxis[5] = _box.MaximumZ - _originalCenter.Z;

            _equationOfClips = new double[6, 4];

            _thisMoveAlongAxis = new float[6];
            _lastMoveAlongAxis = new float[6];
            _startPoint = new float[2];
            _endPoint = new float[2];
            _pRotate = new Arcball();
            _pickedID = -1;
        }

        /// <summary>
        /// Initiates an editing action by mouse button down.
        /// </summary>
        /// <param name="e">Mouse event arguments indicate which mouse button has pressed.</param>
        /// <param name="viewer">Current viewer control.</param>
        internal override void OnMouseDown(MouseEventArgs e, ViewerControl viewer)
        {
            // Update these values for further usages
            _startPoint[0] = e.X;
            _startPoint[1] = e.Y;


            // Which plane is selected
            int i = 0;
            // Picking is rebuilt on every press. If more than one entity reports Picked, the one
            // with the highest index wins.
            _pickedID = -1;
            foreach (TeldeVo.Entities.Entity entity in _entities)
            {
                if (entity.Picked)
                {
                    _pickedID = i;
                }
                i++;
            }
            switch (_action)
            {
                case actionType.Resize:
                case actionType.Slide:
                    // Resize and Slide never abort for lack of a hit: the face whose projected
                    // centre is nearest the cursor is used instead.
                    if (_pickedID == -1)
                    {
                        _pickedID = SelectPlane(e, viewer);
                        _entities[_pickedID].Picked = true;
                    }
                    CreateTrackLine(e, viewer);
                    _showTrackLine = true;
                    // A snapshot of the offsets at the press. The drag handler computes each event
                    // against this snapshot, so the values do not compound across events.
                    _lastMoveVectorOfCenter = _thisMoveVectorOfCenter;
                    Array.Copy(_thisMoveAlongAxis, _lastMoveAlongAxis, 6);
                    base.OnMouseDown(e, viewer);
                    break;
                case actionType.Rotate:
                    // Free rotation starts only when the pointer is on a face, unlike Resize and
                    // Slide.
                    if (_pickedID == -1) // if the mouse pointer is not on the box 
                    {
                        return;
                    }
                    base.OnMouseDown(e, viewer);
                    break;
                default:
                    base.OnMouseDown(e, viewer);
                    break;
            }
        }

        /// <summary>
        /// Operates an editing action by mouse down and drag action.
        /// </summary>
        /// <param name="e">Mouse information</param>
        /// <param name="viewer">The current viewer control</param>
        internal override void OnMouseUp(MouseEventArgs e, ViewerControl viewer)
        {
            ///Return if no plane is picked before
            if (_pickedID == -1) return;

            _endPoint[0] = e.X;
            _endPoint[1] = e.Y;

            ///Section for resizing box
            if (_action == actionType.Resize)
            {
                TeldeVo.Geometry.Vector a =
                    GetGlobalNormal(viewer, ((TeldeVo.Entities.Polygon)
                    _entities[_pickedID]).Normal);
                
                _endPoint[0] = e.X;
                _endPoint[1] = e.Y;

                TeldeVo.Geometry.Vector pCenter = GetCenter();
                TeldeVo.Geometry.Vector cen = viewer.WorldToScreenCoord(pCenter);
                
                Point pStart = new Point(), pEnd = new Point();

                pStart.X = (int)_startPoint[0];
                pStart.Y = (int)_startPoint[1];
                pEnd.X = (int)_endPoint[0];
                pEnd.Y = (int)_endPoint[1];

                TeldeVo.Geometry.Vector pVSrc = viewer.ScreenToWorldCoord(pStart, cen.Z);
                TeldeVo.Geometry.Vector pVDest = viewer.ScreenToWorldCoord(pEnd, cen.Z);
              
                TeldeVo.Geometry.Vector vMove = pVDest - pVSrc;
                // For Resize, the move stays zero when the face normal's view-space X and Y parts
                // are both below 0.0001. Otherwise the magnitude comes from the world-space drag
                // length and the sign from the dominant screen component of the normal.
                if (Math.Abs(a.X) < 0.0001 && Math.Abs(a.Y) < 0.0001)
                {
                    _thisMoveAlongAxis[_pickedID] = 0;
                }
                else
                {
                    // The X test is strict in both branches. When |a.X| equals |a.Y|, neither
                    // branch runs and the entry keeps the value it had before this event.
                    if (Math.Abs(a.X) > Math.Abs(a.Y))
                    {
                        _thisMoveAlongAxis[_pickedID] = vMove.Mag();
                        // Faces 0, 2 and 4 are the minimum sides and their normals point the
                        // opposite way to faces 1, 3 and 5. That is why the two groups flip the
                        // sign under opposite conditions.
                        if (_pickedID == 0 || _pickedID == 2 || _pickedID == 4)
                        {
                            if ((-(_endPoint[0] - _startPoint[0]) < 0 && a.X > 0 ||
                                (-(_endPoint[0] - _startPoint[0]) > 0 && a.X < 0)))
                            {
                                _thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
                            }
                        }
                        else
                        {
                            if ((-(_endPoint[0] - _startPoint[0]) > 0 && a.X > 0 || 
                                (-(_endPoint[0] - _startPoint[0]) < 0 && a.X < 0)))
                            {
                                _thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
                            }
                        }
                    }
                    if (Math.Abs(a.Y) > Math.Abs(a.X))
                    {
                        _thisMoveAlongAxis[_pickedID] = vMove.Mag();
                        if (_pickedID == 0 || _pickedID == 2 || _pickedID == 4)
                        {
                            // Screen Y grows downward, so the Y tests compare start minus end
                            // rather than end minus start.
                            if ((-(_startPoint[1] - _endPoint[1]) < 0 && a.Y > 0 ||
                                (-(_startPoint[1] - _endPoint[1]) > 0 && a.Y < 0)))
                            {
                                _thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
                            }
                        }
                        else
                        {
                            if ((-(_startPoint[1] - _endPoint[1]) > 0 && a.Y > 0 ||
                                (-(_startPoint[1] - _endPoint[1]) < 0 && a.Y < 0)))
                            {
                                _thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
                            }
                        }
                    }
                }

                // A minimum face may not pass the current maximum face on the same axis, and a
                // maximum face may not pass the minimum. Such a move is clamped so that the face
                // lands exactly on the opposite side. Example: position -5, centre 0, last move 0,
                // max X 5 and a move of 12 would reach 7, so the move becomes 10.
                float newPosition = 0.0f;
                switch (_pickedID)
                {
                    case 0:
                        newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.X +
                            _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
                        if (newPosition >= _box.MaximumX)
                            _thisMoveAlongAxis[_pickedID] = (_box.MaximumX - (_positionOfClipsAtAxis[_pickedID] +
                                _originalCenter.X + _lastMoveAlongAxis[_pickedID]));
                        break;
                    case 1:
                        newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.X +
                            _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
                        if (newPosition <= _box.MinimumX)
                            _thisMoveAlongAxis[_pickedID] = (_box.MinimumX - (_positionOfClipsAtAxis[_pickedID] +
                                _originalCenter.X + _lastMoveAlongAxis[_pickedID]));
                        break;
                    case 2:
                        newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.Y +
                            _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
                        if (newPosition >= _box.MaximumY)
                            _thisMoveAlongAxis[_pickedID] = (_box.MaximumY - (_positionOfClipsAtAxis[_pickedID] +
                                _originalCenter.Y + _lastMoveAlongAxis[_pickedID]));
                        break;
                    case 3:
                        newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.Y +
                            _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
                        if (newPosition <= _box.MinimumY)
                            _thisMoveAlongAxis[_pickedID] = (_box.MinimumY - (_positionOfClipsAtAxis[_pickedID] +
                                _originalCenter.Y + _lastMoveAlongAxis[_pickedID]));
                        break;
                    case 4:
                        newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.Z +
                            _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
                        if (newPosition >= _box.MaximumZ)
                            _thisMoveAlongAxis[_pickedID] = (_box.MaximumZ - (_positionOfClipsAtAxis[_pickedID] +
                                _originalCenter.Z + _lastMoveAlongAxis[_pickedID]));
                        break;
                    case 5:
                        newPosition = _positionOfClipsAtAxis[_pickedID] + _originalCenter.Z +
                            _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
                        if (newPosition <= _box.MinimumZ)
                            _thisMoveAlongAxis[_pickedID] = (_box.MinimumZ - (_positionOfClipsAtAxis[_pickedID] +
                                _originalCenter.Z + _lastMoveAlongAxis[_pickedID]));
                        break;
                }

                // Both faces on an axis shift the centre along the normal of the positive face
                // (entity 1, 3 or 5).
                TeldeVo.Geometry.Vector pVTemp = new TeldeVo.Geometry.Vector();
                if (_pickedID == 0 || _pickedID == 1)
                {
                    pVTemp = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[1]);
                }
                if (_pickedID == 2 || _pickedID == 3)
                {
                    pVTemp = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[3]);
                }
                if (_pickedID == 4 || _pickedID == 5)
                {
                    pVTemp = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[5]);
                }
                // The centre moves by half of the face move because only one side moves. Example:
                // the +X face moves 2, so the centre moves 1 along +X.
                pVTemp.X = _thisMoveAlongAxis[_pickedID] * pVTemp.X / 2;
                pVTemp.Y = _thisMoveAlongAxis[_pickedID] * pVTemp.Y / 2;
                pVTemp.Z = _thisMoveAlongAxis[_pickedID] * pVTemp.Z / 2;
                // From here on _thisMoveAlongAxis holds the total offset since the mouse press,
                // not the increment from this event. MovePlane reads it as a total.
                _thisMoveAlongAxis[_pickedID] = _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];
                _thisMoveVectorOfCenter = pVTemp + _lastMoveVectorOfCenter;
         
                //Update 
                MovePlane();
                Update();

            }
            if (_action == actionType.Slide)
            {
                TeldeVo.Geometry.Vector a =
                    GetGlobalNormal(viewer, ((TeldeVo.Entities.Polygon)_entities[_pickedID]).Normal);
                _endPoint[0] = e.X;
                _endPoint[1] = e.Y;

                TeldeVo.Geometry.Vector pCenter = GetCenter();
                TeldeVo.Geometry.Vector cen = viewer.WorldToScreenCoord(pCenter);

                Point pStart = new Point(), pEnd = new Point();

                pStart.X = (int)_startPoint[0];
                pStart.Y = (int)_startPoint[1];
                pEnd.X = (int)_endPoint[0];
                pEnd.Y = (int)_endPoint[1];

                TeldeVo.Geometry.Vector pVSrc = viewer.ScreenToWorldCoord(pStart, cen.Z);
                TeldeVo.Geometry.Vector pVDest = viewer.ScreenToWorldCoord(pEnd, cen.Z);

                TeldeVo.Geometry.Vector vLength = pVDest - pVSrc;
                // For Slide, the zero-move test looks at the view-space X and Y parts of the
                // normal, as the Resize branch does.
                if (Math.Abs(a.X) < 0.0001 && Math.Abs(a.Y) < 0.0001)
                {
                    _thisMoveAlongAxis[_pickedID] = 0;
                }
                else
                {
                    //Move only for one direction
                    if (Math.Abs(a.X) > Math.Abs(a.Y))
                    {
                        _thisMoveAlongAxis[_pickedID] = vLength.Mag();
                        if (_pickedID == 0 || _pickedID == 2 || _pickedID == 4)
                        {
                            if ((-(_endPoint[0] - _startPoint[0]) < 0 && a.X > 0 ||
                                (-(_endPoint[0] - _startPoint[0]) > 0 && a.X < 0)))
                            {
                                _thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
                            }
                        }
                        else
                        {
                            if ((-(_endPoint[0] - _startPoint[0]) > 0 && a.X > 0 ||
                                (-(_endPoint[0] - _startPoint[0]) < 0 && a.X < 0)))
                            {
                                _thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
                            }
                        }
                    }

                    //Move only for one direction
                    if (Math.Abs(a.Y) > Math.Abs(a.X))
                    {
                        _thisMoveAlongAxis[_pickedID] = vLength.Mag();
                        if (_pickedID == 0 || _pickedID == 2 || _pickedID == 4)
                        {
                            if ((-(_startPoint[1] - _endPoint[1]) < 0 && a.Y > 0 ||
                                (-(_startPoint[1] - _endPoint[1]) > 0 && a.Y < 0)))
                            {
                                _thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
                            }
                        }
                        else
                        {
                            if ((-(_startPoint[1] - _endPoint[1]) > 0 && a.Y > 0 ||
                                (-(_startPoint[1] - _endPoint[1]) < 0 && a.Y < 0)))
                            {
                                _thisMoveAlongAxis[_pickedID] = -_thisMoveAlongAxis[_pickedID];
                            }
                        }
                    }
                }



                TeldeVo.Geometry.Vector pVTemp = new TeldeVo.Geometry.Vector();
                
                if (_pickedID == 0 || _pickedID == 1)
                {
                    pVTemp = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[1]);
                }
                if (_pickedID == 2 || _pickedID == 3)
                {
                    pVTemp = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[3]);
                }
                if (_pickedID == 4 || _pickedID == 5)
                {
                    pVTemp = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[5]);
                }
                // Slide moves both faces together, so the centre shifts by the full move and not
                // by half of it.
                pVTemp.X = _thisMoveAlongAxis[_pickedID] * pVTemp.X;
                pVTemp.Y = _thisMoveAlongAxis[_pickedID] * pVTemp.Y;
                pVTemp.Z = _thisMoveAlongAxis[_pickedID] * pVTemp.Z;
                _thisMoveVectorOfCenter = pVTemp + _lastMoveVectorOfCenter;
                // The opposite face on the same axis gets the same offset added to its own offset
                // from the press. This keeps the box size constant while it slides.
                if (_pickedID == 0)
                {
                    _thisMoveAlongAxis[1] = _lastMoveAlongAxis[1] + _thisMoveAlongAxis[0];
                }
                if (_pickedID == 1)
                {
                    _thisMoveAlongAxis[0] = _lastMoveAlongAxis[0] + _thisMoveAlongAxis[1];
                }
                if (_pickedID == 2)
                {
                    _thisMoveAlongAxis[3] = _lastMoveAlongAxis[3] + _thisMoveAlongAxis[2];
                }
                if (_pickedID == 3)
                {
                    _thisMoveAlongAxis[2] = _lastMoveAlongAxis[2] + _thisMoveAlongAxis[3];
                }
                if (_pickedID == 4)
                {
                    _thisMoveAlongAxis[5] = _lastMoveAlongAxis[5] + _thisMoveAlongAxis[4];
                }
                if (_pickedID == 5)
                {
                    _thisMoveAlongAxis[4] = _lastMoveAlongAxis[4] + _thisMoveAlongAxis[5];
                }
                _thisMoveAlongAxis[_pickedID] = _lastMoveAlongAxis[_pickedID] + _thisMoveAlongAxis[_pickedID];

                
                MovePlane();
                Update();
            }
            if (_action == actionType.Rotate)
            {

                // Arcball rotation casts both mouse points onto a sphere around the box centroid,
                // with a radius of the box's largest size. If either point misses the sphere,
                // nothing is applied.
                TeldeVo.Geometry.Vector pCenter = _box.Centroid();
                TeldeVo.Entities.Sphere spr = new TeldeVo.Entities.Sphere(pCenter, _box.MaxSize());
                
                TeldeVo.Geometry.Vector pIntersect = 
                    GetLocalSurfaceIntersection(viewer, new Point((int)_startPoint[0], (int)_startPoint[1]), spr);
                if (!pIntersect.IsValid()) return;
              
                TeldeVo.Geometry.Vector vStart = pIntersect - pCenter;
                
                TeldeVo.Geometry.Vector pEnd =
                    GetLocalSurfaceIntersection(viewer, new Point((int)_endPoint[0], (int)_endPoint[1]), spr);
                if (!pEnd.IsValid()) return;
              
                TeldeVo.Geometry.Vector vEnd = pEnd - pCenter;
                TeldeVo.Geometry.Vector vAxis = vStart & vEnd;

                // The angle is converted from radians to degrees before it is passed to Rotate.
                double angle = TeldeVo.Geometry.Vector.AngleBetweenTwoVectors(vEnd, vStart) * 180 / Math.PI;
   
                _pRotate.Rotate((float)angle, vAxis);
                
                // The start point advances to the current point, so each event applies only the
                // increment since the last one.
                Array.Copy(_endPoint, _startPoint, 2);
            }

            ///Section for moving box
            if (_action == actionType.Move)
            {
                _endPoint[0] = e.X;
                _endPoint[1] = e.Y;

                // The drag is measured in the depth plane of the point under the cursor on the
                // picked face. The screen movement is therefore converted at the depth of the box.
                TeldeVo.Geometry.Vector pStart = GetSurfaceIntersection(viewer, new Point(e.X, e.Y), _pickedID);
                TeldeVo.Geometry.Vector cen = viewer.WorldToScreenCoord(pStart);

                Point pStart1 = new Point();
                Point pEnd = new Point();

                pStart1.X = (int)_startPoint[0];
                pStart1.Y = (int)_startPoint[1];
                pEnd.X = (int)_endPoint[0];
                pEnd.Y = (int)_endPoint[1];

                TeldeVo.Geometry.Vector pVSrc = viewer.ScreenToWorldCoord(pStart1, cen.Z);
                TeldeVo.Geometry.Vector pVDest = viewer.ScreenToWorldCoord(pEnd, cen.Z);

                TeldeVo.Geometry.Vector vMove = pVDest - pVSrc;
                
                _thisMoveVectorOfCenter += vMove;
                
                // Move is incremental as well: the centre offset accumulates and the start point
                // advances.
                _startPoint[0] = _endPoint[0];
                _startPoint[1] = _endPoint[1];

            }
            
            
            
            //Rotate alsongh X
            if (_action == actionType.RotateAroundX)
            {
                // box normal along x
                TeldeVo.Geometry.Vector vPlaneNormal = ((TeldeVo.Entities.Polygon)_entities[0]).Normal;
                TeldeVo.Geometry.Vector pStart = GetLocalSurfaceIntersection(viewer, 
                    new Point((int)_startPoint[0], (int)_startPoint[1]), _pickedID);
                TeldeVo.Geometry.Plane pPlane = new TeldeVo.Geometry.Plane(vPlaneNormal, pStart);
                TeldeVo.Geometry.Vector pEnd = pPlane.IntersectWith(viewer, new Point((int)_endPoint[0], (int)_endPoint[1]), this);
                
                // Intersection is valid
                if (!pEnd.IsValid()) return;

                // Vector of intesection to center of box
                TeldeVo.Geometry.Vector v1 = _box.Centroid();
                // Replacing only X of the centroid with the start point's X places the pivot on
                // the local X axis at the depth of the start plane. Both vectors then lie in a
                // plane perpendicular to X.
                v1.X = pStart.X;

                // vector from center to start intersection point
                TeldeVo.Geometry.Vector vStart = pStart - v1;

                // vector from center to end intersection point
                TeldeVo.Geometry.Vector vEnd = pEnd - v1;

                // Angle
                double angle = TeldeVo.Geometry.Vector.AngleBetweenTwoVectors(vEnd, vStart) * 180 / Math.PI;
                // Direction
                float direction = (vStart & vEnd) | vPlaneNormal;

                if (direction > 0)
                    angle = Math.Abs(angle);
                else
                    angle = -Math.Abs(angle);

                _pRotate.Rotate((float)angle, ((TeldeVo.Entities.Polygon)_entities[0]).Normal);
                Array.Copy(_endPoint, _startPoint, 2);

            }
            
            //Rotate along y
            if (_action == actionType.RotateAroundY)
            {
                // box normal along y
                TeldeVo.Geometry.Vector vPlaneNormal = ((TeldeVo.Entities.Polygon)_entities[2]).Normal;
                TeldeVo.Geometry.Vector pStart = GetLocalSurfaceIntersection(viewer,
                    new Point((int)_startPoint[0], (int)_startPoint[1]), _pickedID);
                TeldeVo.Geometry.Plane p = new TeldeVo.Geometry.Plane(vPlaneNormal, pStart);
                TeldeVo.Geometry.Vector pEnd = p.IntersectWith(viewer, new Point((int)_endPoint[0], (int)_endPoint[1]), this);

                // Intersection is valid
                if (!pEnd.IsValid()) return;



                // Vector of intesection to center of box
                TeldeVo.Geometry.Vector v1 = _box.Centroid();
                // As with X, the pivot keeps the start point's Y so that the vectors lie
                // perpendicular to local Y.
                v1.Y = pStart.Y;

                // vector from center to start intersection point
                TeldeVo.Geometry.Vector vStart = pStart - v1;

                // vector from center to end intersection point
                TeldeVo.Geometry.Vector vEnd = pEnd - v1;

                // Angle
                double angle = TeldeVo.Geometry.Vector.AngleBetweenTwoVectors(vEnd, vStart) * 180 / Math.PI;
                // Direction
                float direction = (vStart & vEnd) | vPlaneNormal;

                if (direction > 0)
                    angle = Math.Abs(angle);
                else
                    angle = -Math.Abs(angle);

                _pRotate.Rotate((float)angle, ((TeldeVo.Entities.Polygon)_entities[2]).Normal);
                Array.Copy(_endPoint, _startPoint, 2);

            }
            
            //Rotate z
            if (_action == actionType.RotateAroundZ)
            {
                // box normal along z
                TeldeVo.Geometry.Vector vPlaneNormal = ((TeldeVo.Entities.Polygon)_entities[4]).Normal;
                TeldeVo.Geometry.Vector pStart = GetLocalSurfaceIntersection(viewer,
                    new Point((int)_startPoint[0], (int)_startPoint[1]), _pickedID);
                TeldeVo.Geometry.Plane p = new TeldeVo.Geometry.Plane(vPlaneNormal, pStart);
                TeldeVo.Geometry.Vector pEnd = p.IntersectWith(viewer, new Point((int)_endPoint[0], (int)_endPoint[1]), this);

                // Intersection is valid
                if (!pEnd.IsValid()) return;



                // Vector of intesection to center of box
                TeldeVo.Geometry.Vector v1 = _box.Centroid();
                // As with X, the pivot keeps the start point's Z so that the vectors lie
                // perpendicular to local Z.
                v1.Z = pStart.Z;

                // vector from center to start intersection point
                TeldeVo.Geometry.Vector vStart = pStart - v1;

                // vector from center to end intersection point
                TeldeVo.Geometry.Vector vEnd = pEnd - v1;

                // Angle
                double angle = TeldeVo.Geometry.Vector.AngleBetweenTwoVectors(vEnd, vStart) * 180 / Math.PI;
                // Direction
                float direction = (vStart & vEnd) | vPlaneNormal;
                if (direction > 0)
                    angle = Math.Abs(angle);
                else
                    angle = -Math.Abs(angle);

                _pRotate.Rotate((float)angle, ((TeldeVo.Entities.Polygon)_entities[4]).Normal);
                Array.Copy(_endPoint, _startPoint, 2);

            }

        }
        
        /// <summary>
        /// Releases the semi-plane that was picked.
        /// </summary>
        /// <param name="e"></param>
        internal override void OnMouseMove(MouseEventArgs e)
        {
            foreach (TeldeVo.Entities.Entity pEntity in _entities)
            {
                // Clears every face pick, and hides the track line, so that the next press starts
                // fresh.
                pEntity.Picked = false;
            }
            _showTrackLine = false;
            
            base.OnMouseMove(e);           

            // This is set after the base call, so the base handler still sees the old picked
            // index.
            _pickedID = -1;
        }

        /// <summary>
        /// Sets the minimum and maximum point of a clip.
        /// </summary>
        /// <param name="xMin">Minimum value of x axis.</param>
        /// <param name="xMax">Maximum value of x axis.</param>
        /// <param name="yMin">Minimum value of y axis.</param>
        /// <param name="yMax">Maximum value of y axis.</param>
        /// <param name="zMin">Minimum value of z axis.</param>
        /// <param name="zMax">Maximum value of z axis.</param>
        protected void SetSize(float xMin, float xMax, float yMin, float yMax, float zMin, float zMax)
        {
            _box.MaximumX = xMax;
            _box.MinimumX = xMin;
            _box.MaximumY = yMax;
            _box.MinimumY = yMin;
            _box.MaximumZ = zMax;
            _box.MinimumZ = zMin;


            // The centre and offsets are recomputed while the accumulated moves are kept.
            // MovePlane will add those moves on top of the new size.
            _originalCenter = _box.Centroid();

            _positionOfClipsAtAxis[0] = _box.MinimumX - _originalCenter.X;
            _positionOfClipsAtAxis[1] = _box.MaximumX - _originalCenter.X;
            _positionOfClipsAtAxis[2] = _box.MinimumY - _originalCenter.Y;
            _positionOfClipsAtAxis[3] = _box.MaximumY - _originalCenter.Y;
            _positionOfClipsAtAxis[4] = _box.MinimumZ - _originalCenter.Z;
            _positionOfClipsAtAxis[5] = _box.MaximumZ - _originalCenter.Z;

            Update();
        }

        /// <summary>
        /// Resets the size of box and related parameters to initial values.
        /// </summary>
        /// <param name="size">Size of the new box.</param>
        public override void Reset(TeldeVo.Geometry.Cube size)
        {
            // The base Reset comes first because it clears the moves and rotation. The new offsets
            // are then taken relative to a zero move.
            Reset();
            _box = size;
            _originalCenter = _box.Centroid();

            _positionOfClipsAtAxis[0] = _box.MinimumX - _originalCenter.X;
            _positionOfClipsAtAxis[1] = _box.MaximumX - _originalCenter.X;
            _positionOfClipsAtAxis[2] = _box.MinimumY - _originalCenter.Y;
            _positionOfClipsAtAxis[3] = _box.MaximumY - _originalCenter.Y;
            _positionOfClipsAtAxis[4] = _box.MinimumZ - _originalCenter.Z;
            _positionOfClipsAtAxis[5] = _box.MaximumZ - _originalCenter.Z;

            Update();
        }

        /// <summary>
        /// Moves the clips by a predefined value.
        /// </summary>
        protected void MovePlane()
        {
            // Each face coordinate is its offset from the original centre, plus that centre, plus
            // the accumulated move. Example: offset 5, centre 0 and move 1.5 give a maximum X of
            // 6.5.
            _box.MaximumX = _positionOfClipsAtAxis[1] + _originalCenter.X + _thisMoveAlongAxis[1];
            _box.MinimumX = _positionOfClipsAtAxis[0] + _originalCenter.X + _thisMoveAlongAxis[0];
            _box.MaximumY = _positionOfClipsAtAxis[3] + _originalCenter.Y + _thisMoveAlongAxis[3];
            _box.MinimumY = _positionOfClipsAtAxis[2] + _originalCenter.Y + _thisMoveAlongAxis[2];
            _box.MaximumZ = _positionOfClipsAtAxis[5] + _originalCenter.Z + _thisMoveAlongAxis[5];
            _box.MinimumZ = _positionOfClipsAtAxis[4] + _originalCenter.Z + _thisMoveAlongAxis[4];
        }

        /// <summary>
        /// Resets the widget to initial state.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _showBox = true;
            _showAxis = true;
            _showTrackLine = false;
            
            // New arrays are allocated here, so any array obtained earlier through MovesAlongAxis
            // no longer tracks this box.
            _thisMoveAlongAxis = new float[6];
            _lastMoveAlongAxis = new float[6];
            _startPoint = new float[2];
            _endPoint = new float[2];
           
           _pRotate.Reset();
            _lastMoveVectorOfCenter.Zero();
            _thisMoveVectorOfCenter.Zero();

            _action = actionType.None;
        }

        /// <summary>
        /// Passes the dragged mouse position to the arcball, which generates a rotation
        /// transformation, and then to the base widget.
        /// </summary>
        /// <param name="theX"></param>
        /// <param name="theY"></param> 
        internal override void OnDragged(float theX, float theY)
        {
            _pRotate.MouseRotationAlone((int)theX, (int)theY);
            base.OnDragged(theX, theY);
        }
        
        /// <summary>
        /// Sets the action type to each type of editable box to none.
        /// </summary>
        public override void SetNoAction()
        {
            _action = actionType.None;
        }

        /// <summary>
        /// Updates all the values and apply them to box widget after any action is taken
        /// on box.
        /// </summary>
        public override void Update()
        {
            // Half of the largest box dimension is the length of each axis line beyond its face.
            float size = _box.MaxSize() / 2.0f;
            SizeF axisSize = new SizeF(size, size);
            TeldeVo.Geometry.Vector pVCenter = _box.Centroid();

            
            // Calculate lenght of each semi-axis along x, y and z
            float lengthOfTrackX = _box.Width() / 2.0f;
            float lengthOfTrackY = _box.Height() / 2.0f;
            float lengthOfTrackZ = _box.Depth() / 2.0f;

            // All axis line ends start at the centre. Below, each line changes only its own axis
            // coordinate. Example: the default cube gives size 5, so line 0 runs along X from -5
            // to -10.
            for (int i = 0; i < 6; i++)
            {
                _axisLines[i].Vertices[0] = pVCenter;
                _axisLines[i].Vertices[1] = pVCenter;
                
            }
           

            ((TeldeVo.Entities.Polygon)_entities[0]).Vertices[3] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MaximumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[0]).Vertices[2] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MaximumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[0]).Vertices[1] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MinimumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[0]).Vertices[0] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MinimumY, _box.MinimumZ);
           
            ((TeldeVo.Entities.Polygon)_entities[0]).Update(null);
            _axisLines[0].Vertices[0].X = pVCenter.X - lengthOfTrackX;
            _axisLines[0].Vertices[1].X = _axisLines[0].Vertices[0].X - size;
            // Rows hold A, B, C, D with Ax + By + Cz + D >= 0 inside the box, in the OpenGL
            // clip-plane convention. Example: x = -3 with a minimum X of -5 gives 1 * -3 + 5 = 2,
            // which is inside.
            _equationOfClips[0, 0] = 1;
            _equationOfClips[0, 1] = 0;
            _equationOfClips[0, 2] = 0;
            _equationOfClips[0, 3] = -_box.MinimumX;
            
            ((TeldeVo.Entities.Polygon)_entities[1]).Vertices[0] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MaximumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[1]).Vertices[1] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MaximumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[1]).Vertices[2] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MinimumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[1]).Vertices[3] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MinimumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[1]).Update(null);
            _axisLines[1].Vertices[0].X = pVCenter.X + lengthOfTrackX;
            _axisLines[1].Vertices[1].X = _axisLines[1].Vertices[0].X + size;
            // The positive-side planes negate the normal so that the inside stays non-negative.
            // Example: x = 3 with a maximum X of 5 gives -3 + 5 = 2.
            _equationOfClips[1, 0] = -1;
            _equationOfClips[1, 1] = 0;
            _equationOfClips[1, 2] = 0;
            _equationOfClips[1, 3] = _box.MaximumX;

            ((TeldeVo.Entities.Polygon)_entities[2]).Vertices[3] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MinimumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[2]).Vertices[2] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MinimumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[2]).Vertices[1] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MinimumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[2]).Vertices[0] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MinimumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[2]).Update(null);
            _axisLines[2].Vertices[0].Y = pVCenter.Y - lengthOfTrackY;
            _axisLines[2].Vertices[1].Y = _axisLines[2].Vertices[0].Y - size;
            _equationOfClips[2, 0] = 0;
            _equationOfClips[2, 1] = 1;
            _equationOfClips[2, 2] = 0;
            _equationOfClips[2, 3] = -_box.MinimumY;
            
            ((TeldeVo.Entities.Polygon)_entities[3]).Vertices[0] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MaximumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[3]).Vertices[1] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MaximumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[3]).Vertices[2] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MaximumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[3]).Vertices[3] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MaximumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[3]).Update(null);
            _axisLines[3].Vertices[0].Y = pVCenter.Y + lengthOfTrackY;
            _axisLines[3].Vertices[1].Y = _axisLines[3].Vertices[0].Y + size;
            _equationOfClips[3, 0] = 0;
            _equationOfClips[3, 1] = -1;
            _equationOfClips[3, 2] = 0;
            _equationOfClips[3, 3] = _box.MaximumY;
            
            ((TeldeVo.Entities.Polygon)_entities[4]).Vertices[0] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MaximumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[4]).Vertices[1] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MaximumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[4]).Vertices[2] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MinimumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[4]).Vertices[3] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MinimumY, _box.MinimumZ);
            ((TeldeVo.Entities.Polygon)_entities[4]).Update(null);
            _axisLines[4].Vertices[0].Z = pVCenter.Z - lengthOfTrackZ;
            _axisLines[4].Vertices[1].Z = _axisLines[4].Vertices[0].Z - size;
            _equationOfClips[4, 0] = 0;
            _equationOfClips[4, 1] = 0;
            _equationOfClips[4, 2] = 1;
            _equationOfClips[4, 3] = -_box.MinimumZ;
            
            ((TeldeVo.Entities.Polygon)_entities[5]).Vertices[3] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MaximumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[5]).Vertices[2] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MaximumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[5]).Vertices[1] = new TeldeVo.Geometry.Vector(_box.MaximumX, _box.MinimumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[5]).Vertices[0] = new TeldeVo.Geometry.Vector(_box.MinimumX, _box.MinimumY, _box.MaximumZ);
            ((TeldeVo.Entities.Polygon)_entities[5]).Update(null);
            _axisLines[5].Vertices[0].Z = pVCenter.Z + lengthOfTrackZ;
            _axisLines[5].Vertices[1].Z = _axisLines[5].Vertices[0].Z + size;
            _equationOfClips[5, 0] = 0;
            _equationOfClips[5, 1] = 0;
            _equationOfClips[5, 2] = -1;
            _equationOfClips[5, 3] = _box.MaximumZ;
            
        }

        /// <summary>
        /// Drawing function for UCS
        /// </summary>
        /// <param name="viewer"></param>
        internal override void Draw(ViewerControl viewer)
        {
            if (_showBox) base.Draw(viewer);
            // The box transform is pushed here and popped after the axes, so that it does not
            // apply to the track line.
            OpenGlNativeMethods.glPushMatrix();
            ApplyTransform();
            if (_showAxis)
            {
                RectangleF viewport = viewer.Viewport;
                float totalSize = Math.Min(viewport.Width, viewer.Viewport.Height);
                SizeF textSize = new SizeF(totalSize, totalSize);
                TeldeVo.Entities.TextEntity textEntityOfLabel =
                    new TeldeVo.Entities.TextEntity(new Font(FontFamily.GenericSerif, 12,
                    FontStyle.Regular), Color.Black, ResourceHolder.GetString(1));
               
                int i = 0;
                foreach (TeldeVo.Entities.Line pLine in _axisLines)
                {
                    // The face with the same index as the axis line supplies the facing test, so
                    // lines and faces must stay in the same order.
                    TeldeVo.Geometry.Vector vPolygonNormalToView = GetGlobalNormal(viewer, ((TeldeVo.Entities.Polygon)_entities[i]).Normal);
                    
                    OpenGlNativeMethods.glColor3ub(_attAxis.Color.R, _attAxis.Color.G, _attAxis.Color.B);
                    
                        // An axis whose face turns away from the viewer (view Z < 0) is drawn
                        // stippled. The stipple is switched off again so that later lines stay
                        // solid.
                        if (vPolygonNormalToView.Z < 0)
                        {
                            OpenGlNativeMethods.glEnable(GL_LINE_STIPPLE);
                            OpenGlNativeMethods.glLineWidth(_attAxis.Width);
                            OpenGlNativeMethods.glLineStipple(_attAxis.Factor, _attAxis.Pattern);
                            pLine.Draw(viewer);
                            OpenGlNativeMethods.glDisable(GL_LINE_STIPPLE);
                        }
                        else
                        {
                            pLine.Draw(viewer);
                        }

                    i++;
                }

                // Each label sits at the outer end of its axis line.
                viewer.DrawText(_axisLines[0].Vertices[1], ResourceHolder.GetString(4), textEntityOfLabel.GetFont(textSize), true);
                viewer.DrawText(_axisLines[1].Vertices[1], ResourceHolder.GetString(9), textEntityOfLabel.GetFont(textSize), true);
                viewer.DrawText(_axisLines[2].Vertices[1], ResourceHolder.GetString(14), textEntityOfLabel.GetFont(textSize), true);
                viewer.DrawText(_axisLines[3].Vertices[1], ResourceHolder.GetString(19), textEntityOfLabel.GetFont(textSize), true);
                viewer.DrawText(_axisLines[4].Vertices[1], ResourceHolder.GetString(24), textEntityOfLabel.GetFont(textSize), true);
                viewer.DrawText(_axisLines[5].Vertices[1], ResourceHolder.GetString(29), textEntityOfLabel.GetFont(textSize), true);
                textEntityOfLabel.Font.Dispose();
            }

            OpenGlNativeMethods.glPopMatrix();
            // The track line vertices are in viewport pixels at ZFront, so it is drawn outside the
            // box transform.
            OpenGlNativeMethods.glPushMatrix();
            
            if (_showTrackLine)
            {
                viewer.DrawLine(_tracking);
            }

            OpenGlNativeMethods.glPopMatrix();
        }

        /// <summary>
        /// Creates a track line connecting the clip being resized with 
        /// mouse pointer.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="viewer"></param>
        protected void CreateTrackLine(MouseEventArgs e, ViewerControl viewer)
        {
            TeldeVo.Geometry.Vector pVC = new TeldeVo.Geometry.Vector();
            TeldeVo.Geometry.Vector pVD = new TeldeVo.Geometry.Vector();
            if (_pickedID == 0 || _pickedID == 1)
            {
                TeldeVo.Geometry.Vector v = new TeldeVo.Geometry.Vector(_box.MinimumX, (_box.MinimumY + _box.MaximumY) / 2.0f,
                    (_box.MinimumZ + _box.MaximumZ) / 2.0f);
                pVC = ProjectToWindow(viewer, v);
                v = new TeldeVo.Geometry.Vector(_box.MaximumX, (_box.MinimumY + _box.MaximumY) / 2.0f,
                    (_box.MinimumZ + _box.MaximumZ) / 2.0f);
                pVD = ProjectToWindow(viewer, v);
            }
            if (_pickedID == 2 || _pickedID == 3)
            {
                TeldeVo.Geometry.Vector v = new TeldeVo.Geometry.Vector((_box.MinimumX + _box.MaximumX) / 2.0f, _box.MinimumY,
                    (_box.MinimumZ + _box.MaximumZ) / 2.0f);
                pVC = ProjectToWindow(viewer, v);
                v = new TeldeVo.Geometry.Vector((_box.MinimumX + _box.MaximumX) / 2.0f, _box.MaximumY,
                    (_box.MinimumZ + _box.MaximumZ) / 2.0f);
                pVD = ProjectToWindow(viewer, v);
            }
            if (_pickedID == 4 || _pickedID == 5)
            {
                TeldeVo.Geometry.Vector v = new TeldeVo.Geometry.Vector((_box.MinimumX + _box.MaximumX) / 2.0f, 
                    (_box.MinimumY + _box.MaximumY) / 2.0f, _box.MinimumZ);
                pVC = ProjectToWindow(viewer, v);
                v = new TeldeVo.Geometry.Vector((_box.MinimumX + _box.MaximumX) / 2.0f, 
                    (_box.MinimumY + _box.MaximumY) / 2.0f, _box.MaximumZ);
                pVD = ProjectToWindow(viewer, v);
            }
            
            if(pVD.X != pVC.X)
            {
                // The track line runs through the mouse point with the slope of the line joining
                // the two projected face centres, and spans the whole viewport width. Screen Y is
                // flipped with Viewport.Height - e.Y because mouse Y grows downward. Example:
                // slope m = 0.5, viewport 800x600, mouse at (100, 200) gives a first vertex of (0,
                // 600 - 200 + 50).
                float m= (pVD.Y - pVC.Y) / (pVD.X - pVC.X);
                _tracking.Vertices[0] =
                    new TeldeVo.Geometry.Vector(0, viewer.Viewport.Height - e.Y + e.X * m, viewer.ZFront);
                _tracking.Vertices[1] = new TeldeVo.Geometry.Vector(viewer.Viewport.Width,
                    viewer.Viewport.Height - (viewer.Viewport.Width - e.X) * m - e.Y , viewer.ZFront);
            }
            else
            {
                // Equal projected X means the face centres line up vertically on screen, so the
                // slope would divide by zero. A vertical line through the mouse X is used instead.
                _tracking.Vertices[0] = new TeldeVo.Geometry.Vector(e.X, 0, viewer.ZFront);
                _tracking.Vertices[1] = new TeldeVo.Geometry.Vector(e.X, viewer.Viewport.Height, viewer.ZFront);
            }
        }

        /// <summary>
        /// Picks up one side of box that user grab.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="viewer"></param>
        /// <returns></returns>
        protected int SelectPlane(MouseEventArgs e, ViewerControl viewer)
        {
            TeldeVo.Geometry.Vector pVC = new TeldeVo.Geometry.Vector();
            TeldeVo.Geometry.Vector pVD = new TeldeVo.Geometry.Vector();
            // Every projected face centre is measured in screen pixels. Only a strictly smaller
            // distance replaces the best match, so on a tie the lower index is kept.
            float dis = float.PositiveInfinity;
            int planeID = -1;

            ///Negative X
            pVC.X = _box.MinimumX;
            pVC.Y = (_box.MinimumY + _box.MaximumY) / 2.0f;
            pVC.Z = (_box.MinimumZ + _box.MaximumZ) / 2.0f;
            pVD = ProjectToWindow(viewer, pVC);
            float pDis = (float)Math.Sqrt((e.X - pVD.X) * (e.X - pVD.X) + (e.Y - pVD.Y) * (e.Y - pVD.Y));
            if (pDis < dis)
            {
                dis = pDis;
                planeID = 0;
            }

            ///Positive X
            pVC.X = _box.MaximumX;
            pVC.Y = (_box.MinimumY + _box.MaximumY) / 2.0f;
            pVC.Z = (_box.MinimumZ + _box.MaximumZ) / 2.0f;
            pVD = ProjectToWindow(viewer, pVC);
            pDis = (float)Math.Sqrt((e.X - pVD.X) * (e.X - pVD.X) + (e.Y - pVD.Y) * (e.Y - pVD.Y));
            if (pDis < dis)
            {
                dis = pDis;
                planeID = 1;
            }

            ///Negative Y
            pVC.X = (_box.MinimumX + _box.MaximumX) / 2.0f;
            pVC.Y = _box.MinimumY;
            pVC.Z = (_box.MinimumZ + _box.MaximumZ) / 2.0f;
            pVD = ProjectToWindow(viewer, pVC);
            pDis = (float)Math.Sqrt((e.X - pVD.X) * (e.X - pVD.X) + (e.Y - pVD.Y) * (e.Y - pVD.Y));
            if (pDis < dis)
            {
                dis = pDis;
                planeID = 2;
            }

            ///Positive Y
            pVC.X = (_box.MinimumX + _box.MaximumX) / 2.0f;
            pVC.Y = _box.MaximumY;
            pVC.Z = (_box.MinimumZ + _box.MaximumZ) / 2.0f;
            pVD = ProjectToWindow(viewer, pVC);
            pDis = (float)Math.Sqrt((e.X - pVD.X) * (e.X - pVD.X) + (e.Y - pVD.Y) * (e.Y - pVD.Y));
            if (pDis < dis)
            {
                dis = pDis;
                planeID = 3;
            }

            ///Negative Z
            pVC.X = (_box.MinimumX + _box.MaximumX) / 2.0f;
            pVC.Y = (_box.MinimumY + _box.MaximumY) / 2.0f;
            pVC.Z = _box.MinimumZ;
            pVD = ProjectToWindow(viewer, pVC);
            pDis = (float)Math.Sqrt((e.X - pVD.X) * (e.X - pVD.X) + (e.Y - pVD.Y) * (e.Y - pVD.Y));
            if (pDis < dis)
            {
                dis = pDis;
                planeID = 4;
            }

            ///Positive Z
            pVC.X = (_box.MinimumX + _box.MaximumX) / 2.0f;
            pVC.Y = (_box.MinimumY + _box.MaximumY) / 2.0f;
            pVC.Z = _box.MaximumZ;
            pVD = ProjectToWindow(viewer, pVC);
            pDis = (float)Math.Sqrt((e.X - pVD.X) * (e.X - pVD.X) + (e.Y - pVD.Y) * (e.Y - pVD.Y));
            if (pDis < dis)
            {
                dis = pDis;
                planeID = 5;
            }
            return planeID;

        }

        /// <summary>
        /// Returns the normal of picked plane in local coordinate system
        /// </summary>
        /// <returns></returns>
        private TeldeVo.Geometry.Vector getNormOfPicked()
        {
            return VectorHelper.LocalToGlobal(GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[5]));
        }

        /// <summary>
        /// Returns the polygon that denotes the negative X plane of the box.
        /// </summary>
        /// <returns></returns>
        public TeldeVo.Entities.Polygon GetNegativeXPlane()
        {
            TeldeVo.Entities.Polygon pPolygon = new TeldeVo.Entities.Polygon();
            pPolygon.Copy(_entities[0]);
            pPolygon.ApplyTransformation(GetLocalTransFormation());
            return pPolygon;
        }

        /// <summary>
        /// Returns the polygon that denotes the positive X plane of the box.
        /// </summary>
        /// <returns></returns>
        public TeldeVo.Entities.Polygon GetPositiveXPlane()
        {
            TeldeVo.Entities.Polygon pPolygon = new TeldeVo.Entities.Polygon();
            pPolygon.Copy(_entities[1]);
            pPolygon.ApplyTransformation(GetLocalTransFormation());
            return pPolygon;
        }

        /// <summary>
        /// Returns the polygon that denotes the negative Y plane of the box.
        /// </summary>
        /// <returns></returns>
        public TeldeVo.Entities.Polygon GetNegativeYPlane()
        {
            TeldeVo.Entities.Polygon pPolygon = new TeldeVo.Entities.Polygon();
            pPolygon.Copy(_entities[2]);
            pPolygon.ApplyTransformation(GetLocalTransFormation());
            return pPolygon;
        }

        /// <summary>
        /// Returns the polygon that denotes the positive Y plane of the box.
        /// </summary>
        /// <returns></returns>
        public TeldeVo.Entities.Polygon GetPositiveYPlane()
        {
            TeldeVo.Entities.Polygon pPolygon = new TeldeVo.Entities.Polygon();
            pPolygon.Copy(_entities[3]);
            pPolygon.ApplyTransformation(GetLocalTransFormation());
            return pPolygon;
        }

        /// <summary>
        /// Returns the polygon that denotes the negative Z plane of the box.
        /// </summary>
        /// <returns></returns>
        public TeldeVo.Entities.Polygon GetNegativeZPlane()
        {
            TeldeVo.Entities.Polygon pPolygon = new TeldeVo.Entities.Polygon();
            pPolygon.Copy(_entities[4]);
            pPolygon.ApplyTransformation(GetLocalTransFormation());
            return pPolygon;
        }

        /// <summary>
        /// Returns the polygon that denotes the positive Z plane of the box.
        /// </summary>
        /// <returns></returns>
        public TeldeVo.Entities.Polygon GetPositiveZPlane()
        {
            TeldeVo.Entities.Polygon pPolygon = new TeldeVo.Entities.Polygon();
            pPolygon.Copy(_entities[5]);
            pPolygon.ApplyTransformation(GetLocalTransFormation());
            return pPolygon;
        }

        /// <summary>
        /// Generates a transformation by user-input rotation angle and axis
        /// in world coordinate that passes the fixed point ((0,0,0) in attached coordinate) or center of volume
        /// and assigns it back to arcball's assigned ball.
        /// </summary>
        /// <param name="angle">Rotation angle in rad</param>
        /// <param name="axis">Rotation axis vector</param>
        public void RotateGlobal(float angle, TeldeVo.Geometry.Vector axis)
        {
            //Get local transformation matrix according to current center point
            float[] transformation = GetLocalTransFormation();
            //Get inversed transformation matrix
            float[] invertedTransformation = MatrixMath.Invert(transformation);
            //Inverse transform passed axis vector to local coordiante
            TeldeVo.Geometry.Vector invertedAxis = MatrixMath.Multiply(invertedTransformation, axis);
            //Get fixed origin
            TeldeVo.Geometry.Vector originAtLocal = MatrixMath.Multiply(invertedTransformation, new TeldeVo.Geometry.Vector(0, 0, 0));
            //Find appropriate axis to rotate around the center of volume
            invertedAxis = invertedAxis - originAtLocal;
            // The axis is transformed as a point, so the transformed origin is subtracted to get a
            // direction. The result is then normalised.
            invertedAxis.Unit();
            //Generate rotatin transformation matrix
            _pRotate.Rotate(angle, invertedAxis);
        }

        /// <summary>
        /// Generates a transformation by user-input rotation angle and axis
        /// in local coordinate that passes the fixed point ((0,0,0) in attached coordinate) or center of volume
        /// and assigns it back to arcball's assigned ball.
        /// </summary>
        /// <param name="angle">Rotation angle in rad</param>
        /// <param name="axis">Rotation axis vector</param>
        public void RotateLocal(float angle, TeldeVo.Geometry.Vector axis)
        {
            _pRotate.Rotate(angle, axis);
        }
        
        
        /// <summary>
        /// Dilates the box into negative x direction
        /// </summary>
        /// <param name="dx"></param>
        public void MoveNegativeX(float dx)
        {
            //Assign zero movement if minus movement is greater or equal to size of box
            if (dx < 0 && _box.Width() < -dx)
            {
                dx = -_box.Width();
            }
            TeldeVo.Geometry.Vector pVMove = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[1]);
            pVMove.X = dx * pVMove.X / 2;
            pVMove.Y = dx * pVMove.Y / 2;
            pVMove.Z = dx * pVMove.Z / 2;
            // The negative side moves opposite to the +X normal, so both the centre shift and the
            // face offset are subtracted.
            _thisMoveVectorOfCenter -= pVMove;

            _thisMoveAlongAxis[0] = _thisMoveAlongAxis[0] - dx;

            MovePlane();
            Update();
        }
       
        /// <summary>
        /// Dilates the box into positive x direction
        /// </summary>
        /// <param name="dx"></param>
        public void MovePositiveX(float dx)
        {
            //Assign zero movement if minus movement is greater or equal to size of box
            if (dx < 0 && _box.Width() < -dx)
            {
                dx = -_box.Width();
            }
            //Resolve movement along x direction
            TeldeVo.Geometry.Vector pVMove = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[1]);
            pVMove.X = dx * pVMove.X / 2;
            pVMove.Y = dx * pVMove.Y / 2;
            pVMove.Z = dx * pVMove.Z / 2;
            // The centre moves half of dx along +X because only one face moves.
            _thisMoveVectorOfCenter += pVMove;

            _thisMoveAlongAxis[1] = _thisMoveAlongAxis[1] + dx;

            MovePlane();
            Update();
        }
        
        /// <summary>
        /// Dilates the box into negative y direction
        /// </summary>
        /// <param name="dy"></param>
        public void MoveNegativeY(float dy)
        {
            //Assign zero movement if minus movement is greater or equal to size of box
            if (dy < 0 && _box.Height() < -dy)
            {
                dy = -_box.Height();
            }
            TeldeVo.Geometry.Vector pVMove = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[3]);
            pVMove.X = dy * pVMove.X / 2;
            pVMove.Y = dy * pVMove.Y / 2;
            pVMove.Z = dy * pVMove.Z / 2;
            _thisMoveVectorOfCenter -= pVMove;

            _thisMoveAlongAxis[2] = _thisMoveAlongAxis[2] - dy;

            MovePlane();
            Update();
        }
        
        /// <summary>
        /// Dilates the box into positive y direction
        /// </summary>
        /// <param name="dy"></param>
        public void MovePositiveY(float dy)
        {
            //Assign zero movement if minus movement is greater or equal to size of box
            if (dy < 0 && _box.Height() < -dy)
            {
                dy = -_box.Height();
            }
            TeldeVo.Geometry.Vector pVMove = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[3]);
            pVMove.X = dy * pVMove.X / 2;
            pVMove.Y = dy * pVMove.Y / 2;
            pVMove.Z = dy * pVMove.Z / 2;
            _thisMoveVectorOfCenter += pVMove;

            _thisMoveAlongAxis[3] = _thisMoveAlongAxis[3] + dy;

            MovePlane();
            Update();
        }
        
        /// <summary>
        /// Dilates the box into negative z direction
        /// </summary>
        /// <param name="dz"></param>
        public void MoveNegativeZ(float dz)
        {
            //Assign zero movement if minus movement is greater or equal to size of box
            if (dz < 0 && _box.Depth() < -dz)
            {
                dz = -_box.Depth();
            }
            TeldeVo.Geometry.Vector pVMove = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[5]);
            pVMove.X = dz * pVMove.X / 2;
            pVMove.Y = dz * pVMove.Y / 2;
            pVMove.Z = dz * pVMove.Z / 2;
            _thisMoveVectorOfCenter -= pVMove;

            _thisMoveAlongAxis[4] = _thisMoveAlongAxis[4] - dz;

            MovePlane();
            Update();
        }
        
        /// <summary>
        /// Dilates the box into positive z direction
        /// </summary>
        /// <param name="dz"></param>
        public void MovePositiveZ(float dz)
        {
            //Assign zero movement if minus movement is greater or equal to size of box
            if (dz < 0 && _box.Depth() < -dz)
            {
                dz = -_box.Depth();
            }
            TeldeVo.Geometry.Vector pVMove = GetLocalNormalOf((TeldeVo.Entities.Polygon)_entities[5]);
            pVMove.X = dz * pVMove.X / 2;
            pVMove.Y = dz * pVMove.Y / 2;
            pVMove.Z = dz * pVMove.Z / 2;
            _thisMoveVectorOfCenter += pVMove;

            _thisMoveAlongAxis[5] = _thisMoveAlongAxis[5] + dz;

            MovePlane();
            Update();
        }
        
        /// <summary>
        /// Rotates the box's coordinate system around local x by 2D screen coordinate mouse input
        /// </summary>
        /// <param name="angle"></param>
        public void RotateAroundLocalX(float angle)
        {
            RotateLocal(angle, new TeldeVo.Geometry.Vector(1, 0, 0));
        }
        
        /// <summary>
        /// Rotates the box's coordinate system around local y by 2D screen coordinate mouse input
        /// </summary>
        /// <param name="angle"></param>
        public void RotateAroundLocalY(float angle)
        {
            RotateLocal(angle, new TeldeVo.Geometry.Vector(0, 1, 0));
        }
        
        /// <summary>
        /// Rotates the box's coordinate system around local z by 2D screen coordinate mouse input
        /// </summary>
        /// <param name="angle"></param>
        public void RotateAroundLocalZ(float angle)
        {
            RotateLocal(angle, new TeldeVo.Geometry.Vector(0, 0, 1));
        }
        
        /// <summary>
        /// Copy everything of source
        /// </summary>
        /// <param name="source"></param>
        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            EditableBox pSource = (EditableBox)source;
            _action = pSource.Action;
            // These getters return the source's own arrays, so they are copied and the two boxes
            // do not share them.
            _thisMoveAlongAxis = (float[])pSource.MovesAlongAxis.Clone();
            _positionOfClipsAtAxis = (float[])pSource.SidePostions.Clone();
            _showAxis = pSource.ShowAxis;
            _showBox = pSource.ShowBox;
            _showTrackLine = pSource.ShowTrackLine;
            _attLine = (LineAttribute)pSource.TrackLineProperty.Clone();
            _attAxis = (LineAttribute)pSource.AxisProperty.Clone();
            this.Update();
        }

        /// <summary>
        /// Clone the current
        /// </summary>
        /// <returns></returns>
        public override VTPObject Clone()
        {
            // The clone starts from the default -5..5 box, and Copy then overwrites its state.
            EditableBox pBox = new EditableBox();
            pBox.Copy(this);
            return pBox;
        }

        /// <summary>
        /// Save the current edit box into stream
        /// </summary>
        /// <param name="bw"></param>
        public override void Save(BinaryWriter bw)
        {
            // The field order here must match Restore: six float offsets, six float moves, an int
            // action, three bools, then the track and axis attributes.
            base.Save(bw);
            foreach (float a in _positionOfClipsAtAxis)
            {
                bw.Write(a);
            }
            foreach (float b in _thisMoveAlongAxis)
            {
                bw.Write(b);
            }
            bw.Write((int)_action);
            bw.Write(_showAxis);
            bw.Write(_showTrackLine);
            bw.Write(_showBox);
            _attLine.Save(bw);
            _attAxis.Save(bw);
            
        }
        
        /// <summary>
        /// Restore the box from the given stream
        /// </summary>
        /// <param name="br"></param>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            // Values are read into the existing arrays, which must already hold six entries each.
            for(int i = 0; i < 6; i ++)
            {
                _positionOfClipsAtAxis[i] = br.ReadSingle();
            }
            for (int j = 0; j < 6; j++)
            {
                _thisMoveAlongAxis[j] = br.ReadSingle();
            }
            // The action is stored as an int and is cast back without a range check.
            _action = (actionType)br.ReadInt32();
            _showAxis = br.ReadBoolean();
            _showTrackLine = br.ReadBoolean();
            _showBox = br.ReadBoolean();
            _attLine.Restore(br);
            _attAxis.Restore(br);
            // Update rebuilds the faces and clip equations from the box. The box itself comes from
            // the base Restore.
            Update();
        }

        #endregion
        #endregion
        #region: Public Properties

        /// <summary>
        /// Line properties for tracking line
        /// </summary>
        [Browsable(false)]
        public LineAttribute TrackLineProperty
        {
            get { return _attLine; }
            
        }


        /// <summary>
        /// Line properties for UCS's axis line
        /// </summary>
        [Browsable(false)]
        public LineAttribute AxisProperty
        {
            get { return _attAxis; }
            
        }
     

        /// <summary>
        /// Get each side's position along it's assigned associated axis
        /// </summary>
        [Browsable(false)]
        public float[] SidePostions
        {
            get { return _positionOfClipsAtAxis; }
        }

        /// <summary>
        /// Get each side number that moves along it's assigned assigned axis 
        /// </summary>
        [Browsable(false)]
        public float[] MovesAlongAxis
        {
            get { return _thisMoveAlongAxis; }
        }

        /// <summary>
        /// Gets or sets the action type to be taken for box.
        /// </summary>
        [Description("The action type that box can be taken")]
        public actionType Action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Determines whether the axis would be shown or not
        /// </summary>
        [Category("Show/Hide")]
        [Description("Determines whether axis is shown or not")]
        public bool ShowAxis
        {
            get { return _showAxis; }
            set
            {
                if (_showAxis == value)
                    return;
                _showAxis = value;
            }
        }

        /// <summary>
        /// Determines whether the box would be shown or not
        /// </summary>
        [Category("Show/Hide")]
        [Description("Determines whether box is shown or not")]
        public bool ShowBox
        {
            get { return _showBox; }
            set
            {
                if (_showBox == value)
                    return;
                _showBox = value;
            }
        }
        /// <summary>
        /// Determines whether the track line would be shown or not
        /// </summary>
        [Browsable(false)]
        [Description("Determines whether tracking line is shown or not")]
        [Category("Show/Hide")]
        public bool ShowTrackLine
        {
            get { return _showTrackLine; }
            set
            {
                if (_showTrackLine == value)
                    return;
                _showTrackLine = value;
            }
        }

        /// <summary>
        /// Gets or sets the thickness of box in x direction of attached UCS
        /// </summary>
        [Description("The thickness of box in x direction of attached UCS")]
        [Category("Size")]
        public virtual float Width
        {
            get { return _box.Width(); }
            set
            {
                if (_box.Width() == value)
                    return;
                if (value < 0) value = 0;
                // The change is split equally between the two faces, so the centre stays put.
                // Example: width 10 set to 14 moves each face 2 outward.
                float width = (value - _box.Width()) / 2.0f;
                _thisMoveAlongAxis[0] = _thisMoveAlongAxis[0] - width;
                _thisMoveAlongAxis[1] = _thisMoveAlongAxis[1] + width;

                MovePlane();
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the thickness of box in y direction of attached UCS
        /// </summary>
        [Description("The thickness of box in y direction of attached UCS")]
        [Category("Size")]
        public virtual float Depth
        {
            get { return _box.Height(); }
            set
            {
                if (_box.Height() == value)
                    return;
                if (value < 0) value = 0;
                // Depth reads and writes the box's Y extent (Height), using faces 2 and 3.
                float height = (value - _box.Height()) / 2.0f;
                _thisMoveAlongAxis[2] = _thisMoveAlongAxis[2] - height;
                _thisMoveAlongAxis[3] = _thisMoveAlongAxis[3] + height;

                MovePlane();
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the thickness of box in z direction of attached UCS
        /// </summary>
        [Category("Size")]
        [Description("The thickness of box in z direction of attached UCS")]
        public virtual float Height
        {
            get { return _box.Depth(); }
            set
            {
                if (_box.Depth() == value)
                    return;
                if (value < 0) value = 0;
                // Height reads and writes the box's Z extent (Depth), using faces 4 and 5.
                float depth = (value - _box.Depth()) / 2.0f;
                _thisMoveAlongAxis[4] = _thisMoveAlongAxis[4] - depth;
                _thisMoveAlongAxis[5] = _thisMoveAlongAxis[5] + depth;

                MovePlane();
                Update();
            }
        }
        #endregion
    }
}

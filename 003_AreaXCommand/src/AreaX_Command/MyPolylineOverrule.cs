/*
 * Paints a translucent filled polygon from a stored list of 2D points whenever a polyline that
 * belongs to no database is drawn, colored by the Add or Subtract option. StartOverrule must run
 * first: it stores the points and colors, registers for Polyline with a custom filter so
 * IsApplicable decides each case, and turns global overruling on, keeping the previous flag that
 * EndOverrule restores. One shared instance is reached through Instance.
 */
using ZalnoNia;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Runtime;
using System.Collections.Generic;
using Polyline = Teigha.DatabaseServices.Polyline;

namespace AreaX_Command
{
    public class MyPolylineOverrule : DrawableOverrule
    {

        /// <summary>
        /// Created on the first read of Instance and reused after that, so the points and colors
        /// from the last StartOverrule stay in place between uses.
        /// </summary>
        private static MyPolylineOverrule _instance;

        private bool _existingOverrulling;

        public static MyPolylineOverrule Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new MyPolylineOverrule();
                return _instance;
            }
        }

        #region Declare variable
        int _addColor = 3;
        int _subtractColor = 1;
        List<Point2d> _points = null;
        string _option = "Add";
        #endregion

        /// <summary>
        /// start my polyline overrule - draw before create result curve
        /// </summary>
        /// <param name="points"></param>
        /// <param name="option"></param>
        /// <param name="addColor"></param>
        /// <param name="subtractColor"></param>
        public void StartOverrule(List<Point2d> points, string option, int addColor, int subtractColor)
        {

            _points = points;
            _option = option;

            _addColor = addColor;
            _subtractColor = subtractColor;

            _existingOverrulling = Overrule.Overruling;
            Overrule.AddOverrule(RXObject.GetClass(typeof(Polyline)), this, false);
            // Makes the system consult IsApplicable, so only polylines that pass its test reach
            // this WorldDraw.
            SetCustomFilter();
            Overrule.Overruling = true;
        }

        /// <summary>
        /// stop my polyline overrule
        /// </summary>

        public void EndOverrule()
        {
            Overrule.RemoveOverrule(RXObject.GetClass(typeof(Polyline)), this);
            Overrule.Overruling = _existingOverrulling;
        }


        //Hightlisht here
        public override bool WorldDraw(Drawable drawable, WorldDraw wd)
        {

            // The polygon comes from the stored points, not from the drawable's own geometry, with
            // every Z set to 0.
            Point3dCollection pt3ds = new Point3dCollection();

            for (int i = 0; i < _points.Count; i++)
            {
                pt3ds.Add(new Point3d(_points[i].X, _points[i].Y, 0));
            }


            // An empty option counts as Add; any other string leaves the color as the traits
            // already hold it.
            if (_option == "Add" || _option == "")
                wd.SubEntityTraits.Color = (short)_addColor;
            else if (_option == "Subtract")
                wd.SubEntityTraits.Color = (short)_subtractColor;

            wd.SubEntityTraits.Transparency = new Transparency(55);
            wd.SubEntityTraits.FillType = FillType.FillAlways;

            wd.Geometry.Polygon(pt3ds);

            // The fill is drawn first, then the polyline's own graphics through the base call.
            return base.WorldDraw(drawable, wd);
        }

        public override bool IsApplicable(RXObject overruledSubject)
        {
            Polyline ent = overruledSubject as Polyline;

            if (ent != null)
            {
                // True only for a polyline that is in no database, such as one returned by
                // FunctionLibrary.AddPline before it is appended.
                if (ent.Database == null)
                    return true;
                else
                    return false;

            }
            else
            {
                return false;
            }

        }
    }
}

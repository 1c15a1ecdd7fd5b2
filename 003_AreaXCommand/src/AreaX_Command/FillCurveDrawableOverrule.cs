using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;
using ZalnoNia;

namespace AreaX_Command
{
    // Anything to draw on the top of the existing drawing
    public class FillCurveDrawableOverrule : DrawableOverrule
    {
        /// <summary>
        /// Colour indices used for the two fill colours; the remove colour and list are stored but
        /// never drawn.
        /// </summary>
        int _addColorIndex;
        int _substractColorIndex;
        int _removeColorIndex;
        /// <summary>
        /// IDs picked in "Add" or "Subtract" mode; WorldDraw fills only curves whose ID is in one
        /// of these lists.
        /// </summary>
        List<ObjectId> _addEnts; //List of entity id that could be Highlighted
        List<ObjectId> _subtractEnts;
        List<ObjectId> _removeEnts;

        bool _origialOverruling = false;
        bool _started = false;

        public FillCurveDrawableOverrule(int addColor, int substractColor, int removeColor)
        {
            _addColorIndex = addColor;
            _substractColorIndex = substractColor;
            _removeColorIndex = removeColor;

            _addEnts = new List<ObjectId>();
            _subtractEnts = new List<ObjectId>();
            _removeEnts = new List<ObjectId>();
        }


        /// <summary>
        /// Used to start highlighting entities
        /// </summary>
        public void Start()
        {
            // Remember the global overruling flag, so Stop puts it back instead of always
            // switching it off.
            _origialOverruling = Overrule.Overruling;

            //specifies that only entities or derived types should be overruled and notifies the overrule that it is  
            //operating in on-demand mode for drawables. On-demand drawables are only added and removed from the overruling system on demand. 
            //Where entity drawables are overruled, the drawables may be enabled for overruling when an entity is modified and updated in-memory.
            Overrule.AddOverrule(RXObject.GetClass(typeof(Entity)), this, true);
            Overrule.Overruling = true;

            _started = true;

            // Regenerate so entities already drawn pass through the overrule straight away.
            Regen();
        }

        /// <summary>
        /// Used to stop highlighting entities
        /// </summary>
        public void Stop()
        {
            Overrule.RemoveOverrule(RXObject.GetClass(typeof(Entity)), this);
            Overrule.Overruling = _origialOverruling;

            _started = false;

            // Regenerate so the fills disappear once the overrule is removed.
            Regen();
        }

        /// <summary>
        /// Overance: find all of entities included in option will be highlighted
        /// </summary>
        /// <param name="entIds"></param>
        /// <param name="option"></param>
        public void AddHightlightEntities(ObjectId[] entIds, string option)
        {
            bool shouldUpdate = false;

            // option must be exactly "Add" or "Subtract"; any other value changes nothing.
            if (option == "Add")
            {
                foreach (ObjectId id in entIds)
                {
                    // An ID already in the list is skipped, so repeated picks do not trigger extra
                    // regens.
                    if (!_addEnts.Contains(id))
                    {
                        _addEnts.Add(id);
                        if (!shouldUpdate)
                            shouldUpdate = true;
                    }
                }
            }
            else if (option == "Subtract")
            {

                foreach (ObjectId id in entIds)
                {
                    if (!_subtractEnts.Contains(id))
                    {
                        _subtractEnts.Add(id);
                        if (!shouldUpdate)
                            shouldUpdate = true;
                    }
                }


            }


            // The regen is done only while running and when a list actually changed; before Start
            // the IDs are only stored.
            if (_started && shouldUpdate)
                Regen();
        }

        public void RemoveHighlightEntities(ObjectId[] entIds, string option)
        {
            bool shouldUpdate = false;

            if (option == "Add")
            {
                foreach (ObjectId id in entIds)
                {
                    if (_addEnts.Contains(id))
                    {
                        _addEnts.Remove(id);
                        if (!shouldUpdate)
                            shouldUpdate = true;
                    }
                }
            }
            else if (option == "Subtract")
            {

                foreach (ObjectId id in entIds)
                {
                    if (_subtractEnts.Contains(id))
                    {
                        _subtractEnts.Remove(id);
                        if (!shouldUpdate)
                            shouldUpdate = true;
                    }
                }


            }


            if (_started && shouldUpdate)
                Regen();
        }

        /// <summary>
        /// tweak WorldDraw() method to highlight the entity here - ByEntity could do this without using DrawableOverrule
        /// </summary>
        /// <param name="drawable"></param>
        /// <param name="wd"></param>
        /// <returns></returns>
        public override bool WorldDraw(Drawable drawable, WorldDraw wd)
        {
            // Checked first, so an ID in both lists is filled in the add colour.
            if (_addEnts.Count > 0)
            {
                Entity ent = drawable as Entity;

                if (ent != null)
                {
                    Curve cur = ent as Curve;

                    // Lines and multilines are skipped because they enclose no area to fill.
                    if (cur != null && !(ent is Line || ent is Mline))
                    {
                        if (_addEnts.Contains(ent.ObjectId))
                        {
                            //set highlight color
                            wd.SubEntityTraits.Color = (short)_addColorIndex;
                            Point3dCollection pt3ds = TraceEntity.TraceCurve(cur);
                            // Semi-transparent fill so the entity and its surroundings stay
                            // visible beneath it.
                            wd.SubEntityTraits.Transparency = new Transparency(55);
                            wd.SubEntityTraits.FillType = FillType.FillAlways;
                            wd.Geometry.Polygon(pt3ds);

                            // Returning here without calling the base draws only the fill polygon,
                            // not the entity's own geometry.
                            return true;
                        }

                    }
                }
            }

            if (_subtractEnts.Count > 0)
            {
                Entity ent = drawable as Entity;

                if (ent != null)
                {
                    Curve cur = ent as Curve;

                    if (cur != null && !(ent is Line || ent is Mline))
                    {
                        if (_subtractEnts.Contains(ent.ObjectId))
                        {

                            //set highlight color
                            wd.SubEntityTraits.Color = (short)_substractColorIndex;
                            Point3dCollection pt3ds = TraceEntity.TraceCurve(cur);
                            wd.SubEntityTraits.Transparency = new Transparency(55);
                            wd.SubEntityTraits.FillType = FillType.FillAlways;
                            wd.Geometry.Polygon(pt3ds);

                            return true;
                        }

                    }
                }
            }

            //if an entity is not highlight => default
            return base.WorldDraw(drawable, wd);
        }

        void Regen()
        {

            // Requires an active document; Start, Stop and the list updates all depend on this
            // call.
            Application.DocumentManager.MdiActiveDocument.Editor.Regen();
        }
    }
}

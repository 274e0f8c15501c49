/*
 * Turns a rendered chart's scene graph into clickable image-map areas. RenderChart walks the
 * scene's primitives in order. Any GraphicsContext it meets goes to Draw, which updates the clip
 * that later boxes and polyline points are trimmed or filtered against, so clip state carries
 * forward through the scene and stays in the instance between calls. Each primitive flagged
 * CanDrillDown becomes one or more CIMShape entries in the supplied CIMMap, carrying its row,
 * column, layer ID and source object. Before those shapes are built, the primitive's data is
 * pushed into the ChartCore environment so the Section 508 title, long-description and alt-text
 * templates can be filled from it.
 */
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Render;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Render.ActiveImage
{
	public class ActiveImageRender	
	{		
		/// <summary>
		/// Supplies chart appearance objects; only its Section508 appearance is read here.
		/// </summary>
		private Infragistics.UltraChart.Resources.IChartComponent _Component;
		private Infragistics.UltraChart.Resources.IChartComponent ChartComponent
		{
			set
			{
				this._Component=value;
			}
			get
			{
				return this._Component;
			}
		}
		/// <summary>
		/// Owns the Environment that RenderChart fills with each primitive's data before keyword
		/// replacement.
		/// </summary>
		private Infragistics.UltraChart.Core.ChartCore _Core;
		private Infragistics.UltraChart.Core.ChartCore ChartCore
		{
			set
			{
				this._Core=value;
			}
			get
			{
				return this._Core;
			}
		}

		public ActiveImageRender(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core)
		{
			this.ChartComponent = component;
			this.ChartCore = core;
		}

		/// <summary>
		/// Last non-empty clip bounds seen by Draw; only meaningful while useClip is true.
		/// </summary>
		Rectangle clipRect;
		/// <summary>
		/// Starts false, so primitives that come before any GraphicsContext are not clipped.
		/// </summary>
		bool useClip = false;

		/// <summary>
		/// A reset turns clipping off first, and a non-empty clip then replaces the stored one. An
		/// empty clip without a reset leaves the previous clip in force, and an empty clip after a
		/// reset leaves clipping off.
		/// </summary>
		public void Draw(GraphicsContext gc)
		{
			if (gc.GetResetClip())
			{
				this.useClip = false;						
			}
				
			Rectangle newClip = gc.GetClipBounds();
			if (newClip.Width > 0 && newClip.Height > 0)
			{
				this.clipRect = newClip;
				this.useClip = true;
			}
		}

		/// <summary>
		/// A null scene adds nothing. The loop index i doubles as the tabindex in 508 mode, so
		/// every area produced from one PointSet or Polyline shares the same value.
		/// </summary>
		public void RenderChart(SceneGraph scene, CIMMap map, bool is3DChart, bool is508Compliant)
		{
			if(scene == null)
				return;
			
			Primitive prim;
			IEnumerator itor = scene.GetEnumerator();
			itor.Reset();

			// Read once before the loop; the cast expects the component to return a
			// Section508WebAppearance for this appearance type.
			Section508WebAppearance m_o508CompAppear = (Section508WebAppearance)_Component.GetChartAppearance(Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Section508);

			for (int i=0;i<scene.Count;i++)
			{				
				prim = scene[i];
				
				// Handled before the drill-down check so a context's clip applies to the
				// primitives that follow it in the scene.
				if (prim is GraphicsContext)						
					Draw((GraphicsContext)prim);
				
				if ((prim.Caps & PrimitiveCaps.CanDrillDown) > 0)
				{
					// BF 2784
					//
					string mouseOverFormat = m_o508CompAppear.ChartItems.TitleFormatString;
					// The templates are reread on every pass because the replacements below
					// overwrite these locals with text for the current primitive.
					string longDescUrl = m_o508CompAppear.ChartItems.LongDescUrl;
					string altTextFormat  = m_o508CompAppear.ChartItems.AltTextFormatString;

					//Ensure that the current primitve's data is in the environment
					//in case the user writes a handler that formats a string based
					//on it. Otherwise the most recently interated object will
					//be in the environment, that is if the location hit is within
					//several primitives, the last one interated over will be the
					//one whose data is in the environment.
					this.ChartCore.Environment[KeyWords.CHART] = prim.Chart;
					this.ChartCore.Environment[KeyWords.DATA_ROW] = prim.Row;
					this.ChartCore.Environment[KeyWords.DATA_COLUMN] = prim.Column;										
					this.ChartCore.Environment[KeyWords.DATA_VALUE] = prim.Value;
					// Without a DataPoint the label entry keeps whatever an earlier primitive set.
					if (prim.DataPoint != null)
						this.ChartCore.Environment[KeyWords.ITEM_LABEL] = prim.DataPoint.Label;
					
					// BF 2784
					//
					mouseOverFormat= LabelFormatter.replaceKeywords(this._Core.Environment, mouseOverFormat);					
					longDescUrl = LabelFormatter.replaceKeywords(this._Core.Environment, longDescUrl);					
					altTextFormat = LabelFormatter.replaceKeywords(this._Core.Environment, altTextFormat);					
					
					// Every shape built below is tagged with the layer of its primitive.
					CIMLayer layer = prim.Layer;
					String layerID = layer.LayerID;
										
					//add an area for each of the primitives.
					if (prim is Box)
					{	
						CIMShape shape;
						shape = new CIMShape(CIMShape.RECT);

						Box box = (Box)prim;
						
                        shape.LayerID = layerID;
						Rectangle areaRect = box.rect;

						// With clip (0,0,100,100) and box (80,10,40,20) the area becomes
						// (80,10,20,20). A box wholly outside the clip intersects to an empty
						// rectangle at 0,0.
						if (useClip)
							areaRect = Rectangle.Intersect(clipRect, areaRect);
						
						// Coordinates are left, top, right, bottom; the example above gives
						// 80,10,100,30.
						shape.setCoords(
							areaRect.X,
							areaRect.Y,
							areaRect.X + areaRect.Width, 
							areaRect.Y + areaRect.Height);
						shape.row = box.Row;
						shape.column = box.Column;
						shape.Value = prim;
						//Section508/BF#1193
						if(is508Compliant)
						{
							if(mouseOverFormat.Length>0)
								shape.setAttribute("title", mouseOverFormat);
							if(longDescUrl.Length>0)
								shape.setAttribute("longdesc", longDescUrl);
							if(altTextFormat.Length>0)
								shape.setAttribute("alt",  altTextFormat);
							shape.setAttribute("tabindex", i.ToString());
						}
						
						map.Add(shape);
					}
					else if (prim is Ellipse)
					{
						CIMShape shape = new CIMShape(CIMShape.CIRCLE);
						Ellipse ellipse = (Ellipse)prim;
						
                        shape.LayerID = layerID;
						// p2 is treated as a size: the centre is p1 plus half of p2 and the radius
						// is half of p2.X. For p1 (10,20) and p2 (40,40) the circle sits at
						// (30,40) with radius 20.
						shape.setCoords(
							ellipse.p1.X + ellipse.p2.X/2,
							ellipse.p1.Y + ellipse.p2.Y/2,
							ellipse.p2.X/2);
						shape.row = ellipse.Row;
						shape.column = ellipse.Column;
						shape.Value = prim;
						//Section508/BF#1193
						if(is508Compliant)
						{
							if(mouseOverFormat.Length>0)
								shape.setAttribute("title", mouseOverFormat);
							if(longDescUrl.Length>0)
								shape.setAttribute("longdesc", longDescUrl);
							if(altTextFormat.Length>0)
								shape.setAttribute("alt",  altTextFormat);
							shape.setAttribute("tabindex", i);
						}
						map.Add(shape);
					}
					
					// This chain is separate from the Box/Ellipse chain above, so a primitive is
					// tested against both chains.
					if (prim is Polygon)
					{
						Polygon pg = (Polygon)prim;
						CIMShape shape = new CIMShape(pg);
						shape.row = pg.Row;
						
                        shape.LayerID = layerID;
						shape.column = pg.Column;
						shape.Value = prim;
						//Section508/BF#1193
						if(is508Compliant)
						{
							if(mouseOverFormat.Length>0)
								shape.setAttribute("title", mouseOverFormat);
							if(longDescUrl.Length>0)
								shape.setAttribute("longdesc", longDescUrl);
							if(altTextFormat.Length>0)
								shape.setAttribute("alt",  altTextFormat);
							shape.setAttribute("tabindex", i);
						}
						map.Add(shape);

					}
					else if (prim is Path)
					{
						Path path = (Path)prim;
						// Paths without a Value get no area.
						if (path.Value != null)
						{
							PointF[] points = path.GraphicsPath.PathPoints;
							Point[] intPoints = new Point[points.Length];
							int ctr = 0;
							foreach(PointF point in points)
							{
								// The casts truncate toward zero, so (12.7,-3.4) becomes (12,-3).
								intPoints[ctr] = new Point((int)point.X, (int)point.Y);
								ctr++;
							}
							// The path is flattened into a temporary Polygon so the polygon form
							// of CIMShape can be used; shape.Value still holds the original Path.
							Polygon polygon = new Polygon(intPoints);
							polygon.Row = prim.Row;
							polygon.Column = prim.Column;
							polygon.Value = prim.Value;
						
							CIMShape shape = new CIMShape(polygon);
							shape.row = polygon.Row;
							
                            shape.LayerID = layerID;
							shape.column = polygon.Column;
							shape.Value = prim;
							//Section508/BF#1193
							if(is508Compliant)
							{
								if(mouseOverFormat.Length>0)
									shape.setAttribute("title", mouseOverFormat);
								if(longDescUrl.Length>0)
									shape.setAttribute("longdesc", longDescUrl);
								if(altTextFormat.Length>0)
									shape.setAttribute("alt",  altTextFormat);
								shape.setAttribute("tabindex", i);
							}
							map.Add(shape);
						}
					}
					else if (prim is Wedge)
					{
						Wedge wedge = (Wedge)prim;

						// Outer and inner radii are each passed twice, once per axis, followed by
						// start angle and sweep.
						CIMShape shape = new CIMShape(
							wedge.Center.X, wedge.Center.Y,
							wedge.Radius, wedge.Radius,
							wedge.RadiusInner, wedge.RadiusInner,
							wedge.startAngle, wedge.angleSweep);
						
                        shape.LayerID = layerID;
						shape.row = wedge.Row;
						shape.column = wedge.Column;
						shape.Value = prim;
						
						if(is508Compliant)
						{
							if(mouseOverFormat.Length>0)
								shape.setAttribute("title", mouseOverFormat);
							if(longDescUrl.Length>0)
								shape.setAttribute("longdesc", longDescUrl);
							if(altTextFormat.Length>0)
								shape.setAttribute("alt",  altTextFormat);
							shape.setAttribute("tabindex", i);
						}

						map.Add(shape);
					}										
					else if (prim is PointSet)
					{
						PointSet pointSet = (PointSet)prim;
						// Each non-null point with CanHitTest gets its own circle of its
						// hitTestRadius; no clip test is made for point sets.
						for (int j=0;j<pointSet.points.GetLength(0); j++)
						{
							if (pointSet.points[j] != null &&
								(pointSet.points[j].Caps & PrimitiveCaps.CanHitTest) > 0)
							{
								CIMShape shape = new CIMShape(CIMShape.CIRCLE);
								shape.setCoords(
									pointSet.points[j].point.X, 
									pointSet.points[j].point.Y, 
									pointSet.points[j].hitTestRadius);
								
                                shape.LayerID = layerID;
								shape.row = pointSet.points[j].Row;
								shape.column = pointSet.points[j].Column;
								shape.Value = pointSet.points[j];
								//Section508/BF#1193
								if(is508Compliant)
								{
									if(mouseOverFormat.Length>0)
										shape.setAttribute("title", mouseOverFormat);
									if(longDescUrl.Length>0)
										shape.setAttribute("longdesc", longDescUrl);
									if(altTextFormat.Length>0)
										shape.setAttribute("alt",  altTextFormat);
									shape.setAttribute("tabindex", i);
								}
								map.Add(shape);

							}
						}
					}				
					else if (prim is Polyline)
					{
						Polyline pl = (Polyline)prim;
						
						// BF 1136
						//
						for (int j=0;j<pl.points.Length;j++)
						{
							if (pl.points[j] != null &&
								(pl.points[j].Caps & PrimitiveCaps.CanHitTest) > 0)
							{	
								// BF 2686
								if (useClip)
								{	
									// A point is kept if it lies in the clip grown by its hit
									// radius. With clip (0,0,100,100) and radius 5 the test
									// rectangle is (-5,-5,110,110), so a point at x=104 is kept
									// and one at x=106 is skipped.
									Rectangle pr = this.clipRect;
									int prometer = pl.points[j].hitTestRadius;
									pr.Inflate(prometer,prometer);									
									if (!pr.Contains(pl.points[j].point))
										continue;
								}								
								CIMShape shape = new CIMShape(CIMShape.CIRCLE);
								shape.setCoords(
									pl.points[j].point.X, 
									pl.points[j].point.Y, 
									pl.points[j].hitTestRadius);
								shape.row = pl.points[j].Row;
								shape.column = pl.points[j].Column;
								// Value is the individual point rather than the Polyline, so
								// whatever reads the area gets the data of the point hit.
								shape.Value = pl.points[j];
                                shape.LayerID = layerID;
								//Session6-BF#1187
								if(is508Compliant)
								{
									if(mouseOverFormat.Length>0)
										shape.setAttribute("title", mouseOverFormat);
									if(longDescUrl.Length>0)
										shape.setAttribute("longdesc", longDescUrl);
									if(altTextFormat.Length>0)
										shape.setAttribute("alt",  altTextFormat);
									shape.setAttribute("tabindex", i);
								}

								map.Add(shape);
							}
						}

					}											
					else if (prim is Polygon)
					{
						Polygon polygon = (Polygon)prim;

						//BF 2684					
						if (polygon.DataPoints != null)
						{											
							for (int j = 0;j< polygon.DataPoints.Length ; j++)
							{
								if ((polygon.DataPoints[j].Caps & PrimitiveCaps.CanHitTest) > 0)
								{	
									CIMShape shape = new CIMShape(CIMShape.CIRCLE);								
									shape.LayerID = layerID;
									shape.setCoords(
										polygon.DataPoints[j].point.X, 
										polygon.DataPoints[j].point.Y, 
										polygon.DataPoints[j].hitTestRadius);
									shape.row = polygon.DataPoints[j].Row;
									shape.column = polygon.DataPoints[j].Column;
									shape.Value = polygon.DataPoints[j]; 
									//Section508/BF#1193
									if(is508Compliant)
									{
										if(mouseOverFormat.Length>0)
											shape.setAttribute("title", mouseOverFormat);
										if(longDescUrl.Length>0)
											shape.setAttribute("longdesc", longDescUrl);
										if(altTextFormat.Length>0)
											shape.setAttribute("alt",  altTextFormat);
										shape.setAttribute("tabindex", i);
									}
					
									map.Add(shape);
								}
							}
						}					
					}							
				}				
			}
		}

	}
}

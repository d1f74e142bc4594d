/*
 * Renders the module's visible layers as a 3D scene that the user spins by dragging and zooms with
 * the wheel. Populate builds the models once at construction, walking layers from last to first
 * and turning each track item of a known kind into prisms tinted with the layer's colour. Every
 * model shares one Transform3DGroup, so ApplyRotation3D replaces that group's two rotations to
 * turn the whole scene. A finished drag adds its mouse offset to _referenceDelta, the accumulated
 * rotation, which ResetTransform sets back to a fixed starting view.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Branch;
using TrackPLAN.BusinessComponents.Geometry;
using TrackPLAN.BusinessComponents.Geometry3D;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Track;


namespace TrackPLAN.UserInterface.UserControls.Layout
{
	/// <summary>
	/// Logique d'interaction pour ViewPortUC.xaml
	/// </summary>
	public partial class ViewPortUC : UserControl
	{
		private Transform3DGroup _transformGroup;
			
		/// <summary>
		/// Mouse offset in pixels accumulated over finished drags. The live rotation adds the
		/// current drag's offset to it.
		/// </summary>
		private Point _referenceDelta;
		private Point _downPosition;
		private bool _isMoving = false;

		
		public ViewPortUC()
		{
			InitializeComponent();
			Populate();
		}
		
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// Puts the camera back at distance 5 on Z, keeping its X and Y, and restores the
			// starting rotation.
			camera.Position = new Point3D(camera.Position.X, camera.Position.Y, 5);
			ResetTransform();
		}

		void Grid_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			// A standard wheel notch (Delta 120) moves the camera 1.2 units along Z, and scrolling
			// forward lowers Z.
			camera.Position = new Point3D(camera.Position.X, camera.Position.Y, camera.Position.Z - (e.Delta / 100.0));
		}

		void Grid_MouseMove(object sender, MouseEventArgs e)
		{
			if(_isMoving)
			{
				var newPosition = Mouse.GetPosition(viewport);
				// The stored offset plus this drag's offset means a new drag continues from where
				// the last one ended instead of snapping back.
				var deltaX = _referenceDelta.X + (newPosition.X - _downPosition.X);
				var deltaY = _referenceDelta.Y + (newPosition.Y - _downPosition.Y);
								
				ApplyRotation3D(deltaX, deltaY);
			}
		}

		void Grid_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (e.LeftButton != MouseButtonState.Pressed)
				return;
			
			if (!_isMoving)
			{
				_isMoving = true;				
				_downPosition = Mouse.GetPosition(viewport);
				// Captured so the release reaches Grid_MouseUp even outside the viewport.
				((UIElement)sender).CaptureMouse();
			}
		}

		void Grid_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (_isMoving)
			{
				_isMoving = false;
				((UIElement)sender).ReleaseMouseCapture();
				var newPosition = Mouse.GetPosition(viewport);				
			
				var deltaX = newPosition.X - _downPosition.X;
				var deltaY = newPosition.Y - _downPosition.Y;
								
				// Folding the finished drag into the reference lets the next drag start from the
				// released pose.
				_referenceDelta = new Point(_referenceDelta.X + deltaX, _referenceDelta.Y + deltaY);
			}
		}


		private void Populate()
		{
			_transformGroup = new Transform3DGroup();

			// With no module the scene stays empty, but _transformGroup already exists, so the
			// rotation handlers still have a group to work on.
			if (General.ModuleFacade == null)
				return;
			
			Brush brush;
			Geometry3DBusComp geometry;
			IList<GeometryModel3D> models;

			for (int i = General.ModuleFacade.Layers.Count - 1; i > -1; i--)
			{
				Layer layer = General.ModuleFacade.Layers[i] as Layer;
				if (layer.Visible)
				{
					// creation du pinceau
					System.Drawing.Color color = layer.TrackColor;
					brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));

					// balayage des items
					foreach (TrackBusComp track in General.ModuleFacade.Module.Tracks.FindAll(delegate(TrackBusComp track) { return track.Layer.Equals(layer); }))
						foreach (BaseItemBusComp item in track.Items)
						{
							// creation de la geometrie...
							geometry = null;
							
							if (item is StraightBranchBusComp)
								geometry = new StraightGeometry3DBusComp(item as StraightBranchBusComp, track, General.ModuleFacade.Module.Size);
							else if (item is CurveBranchBusComp)
								geometry = new CurveGeometry3DBusComp(item as CurveBranchBusComp, track, General.ModuleFacade.Module.Size);
							else if (item is RectangleGeometryBusComp)
								geometry = new  RectangleGeometry3DBusComp(item as RectangleGeometryBusComp, track, General.ModuleFacade.Module.Size);
							else if (item is ExtendedBranchBusComp)
								geometry = new ExtendedGeometry3DBusComp(item as ExtendedBranchBusComp, track, General.ModuleFacade.Module.Size);
							
							// mise en forme des modeles 3D
							if (geometry != null)
							{
								models = geometry.GetModels(brush);
								foreach (GeometryModel3D model in models)
								{
									// Assigning the shared group rather than separate transforms
									// is what lets one rotation move every model together.
									model.Transform = _transformGroup;
									group.Children.Add(model);
								}
							}
						}
				}
			}

			ResetTransform();
		}

		private void ApplyRotation3D(double dX, double dY)
		{
			var ratio = 0.2;

			_transformGroup.Children.Clear();
			// Horizontal drag turns about Z and vertical drag turns about X, at 0.2 degrees per
			// pixel.
			_transformGroup.Children.Add(new RotateTransform3D(new QuaternionRotation3D(new Quaternion(new Vector3D(0, 0, 10), dX * ratio))));
			_transformGroup.Children.Add(new RotateTransform3D(new QuaternionRotation3D(new Quaternion(new Vector3D(10, 0, 0), dY * ratio))));
		}
		
		private void ResetTransform()
		{
			// The starting pose is 4 × 0.2 = 0.8 degrees about Z and -330 × 0.2 = -66 degrees
			// about X.
			_referenceDelta = new Point(4, -330);
			ApplyRotation3D(_referenceDelta.X, _referenceDelta.Y);			
		}
	}
}

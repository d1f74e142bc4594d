using System.Drawing;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.BusinessComponents.Property;


namespace TrackPLAN.BusinessComponents.Layout
{
	/// <summary>
	/// Holds a track's polar offset from a selection origin, so that a rotated selection can place
	/// the track again.
	/// </summary>
	internal class SelectionItem
	{
		private TrackBusComp _track;
		private float _distance;
		private float _offsetOrientation;
		private float _offsetPointAngle;

		public TrackBusComp Track
		{
			get { return _track; }
			set { _track = value; }
		}

		#region Ctôr

		/// <summary>
		/// A zero offset means the track follows the selection origin exactly.
		/// </summary>
		public SelectionItem(TrackBusComp track)
		{
			_track = track;
			_distance = 0.0F;
			_offsetOrientation = 0.0F;
			_offsetPointAngle = 0.0F;
		}

		public SelectionItem(TrackBusComp track, BasePoint selectionOrigin)
		{
			_track = track;

			// calcul du décalage du point de référence piste-sélection ({x,y,angle})
			float deltaX = track.Origin.Point.X - selectionOrigin.Point.X;
			// The distance and angle are computed from these deltas. For example, (3,4) gives a
			// distance of 5.
			float deltaY = track.Origin.Point.Y - selectionOrigin.Point.Y;
					
			// calcul de la distance entre le point de référence piste-sélection
			_distance = (float)(System.Math.Sqrt(System.Math.Pow(deltaX, 2) + System.Math.Pow(deltaY, 2)));
			
			// calcul de l'angle de décalage d'orientation 
			BaseAngle angleTemplate = new BaseAngle();
			// The inverted bearing minus the selection rotation gives the bearing relative to the
			// selection.
			angleTemplate.Atan2(deltaY, deltaX);
			angleTemplate.Invert();
			_offsetOrientation = angleTemplate.SubDegrees(selectionOrigin.RotAngleDegrees);

			// calcul de l'angle de décalage d'angle de point
			_offsetPointAngle = track.Origin.RotAngle.SubDegrees(selectionOrigin.RotAngleDegrees);
		}

		#endregion

		#region Méthodes

		public void Offset(float deltaX, float deltaY)
		{
			_track.Origin.Offset(deltaX, deltaY);
			
			// met a jour la position des ports associes
			_track.Ports.ForEach(delegate(PortBusComp port) { port.UpdateLocation(); });
		}

		public void Move(BasePoint oldOrigin, BasePoint newOrigin)
		{
			// With an unchanged rotation a plain translation is enough; the stored polar offset is
			// used only when the angle changes.
			if (newOrigin.RotAngleDegrees == oldOrigin.RotAngleDegrees)
			{
				// effectue une simple translation
				_track.Move(newOrigin.Point.X - oldOrigin.Point.X,
							newOrigin.Point.Y - oldOrigin.Point.Y,  
							false, true);
			}
			else
			{
				// effectue une translation relative à la piste
				BasePoint newOriginBuf = newOrigin.Clone();			
				// Goes out from the new origin by the stored distance along the new rotation plus
				// the stored offset angle.
				newOriginBuf.Translate(newOrigin.RotAngleDegrees + _offsetOrientation, _distance);					
				newOriginBuf.RotAngle.MoreDegrees(_offsetPointAngle);

				// effectue la rotation
				_track.ChangeOrigin(newOriginBuf, false, true);					
			}
		}
		
		#endregion
	}
}

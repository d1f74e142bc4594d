using System.Collections.Generic;
using TrackPLAN.BusinessComponents.Track;

namespace TrackPLAN.BusinessComponents.Path
{
  /// <summary>
  /// Represents a path outlined by one or more tracks.
  /// </summary>
  internal class TrackPath
  {
    #region Members
    /// <summary>
    /// Tracks are kept in insertion order; the same track can be added twice.
    /// </summary>
    List<TrackBusComp> _tracks = new List<TrackBusComp> ();
    #endregion

    #region Properties

    /// <summary>
    /// Nombre de pistes du tracé.
    /// </summary>
    public int Count
    {
      get { return _tracks.Count; }
    }

    public List<TrackBusComp> Tracks
    {
      get { return _tracks; }
    }
    #endregion

    /// <summary>
    /// Ajoute une piste au tracé.
    /// </summary>
    /// <param name="track">Piste circulaire à ajouter.</param>
    public void Add (TrackBusComp track)
    {
      _tracks.Add (track);
    }

    /// <summary>
    /// Réinitialisation du tracé.
    /// </summary>
    public void Clear ()
    {
      _tracks.Clear ();
    }

    /// <summary>
    /// Clonage du chemin.
    /// </summary>
    /// <returns>Clone de référence différente mais de propriétés identiques.</returns>
    public TrackPath Clone ()
    {
      // Copies the list only; the clone shares the same track objects.
      TrackPath path = new TrackPath ();
      _tracks.ForEach ((track) => path.Add(track));
      return path;
    }

    public bool Exists (TrackBusComp track)
    {
      // Uses the track's Equals, so reference identity unless TrackBusComp overrides it.
      return _tracks.Contains (track);
    }
  }
}

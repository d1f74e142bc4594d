using System;
using System.Collections.Generic;
using TrackPLAN.BusinessComponents.Track;
using System.Linq;
using TrackPLAN.BusinessComponents.Branch;


namespace TrackPLAN.BusinessComponents.Path
{
    /// <summary>
    /// Class providing computation functionalities on tracks network
    /// </summary>
    static class TrackPathBusComp
    {
        /// <summary>
        /// Computes the shortest path, using the origin track and the selection track
        /// </summary>
        /// <param name="startTrack">the track the path starts from</param>
        /// <returns>the shortest path if any, or null</returns>
        public static TrackPath GetShortPathToSelection(TrackBusComp startTrack)
        {
            // Returns null when the start track has no connected port, or when every explored
            // branch ends without reaching the selection.
            TrackPath pathToSelection = null;
            List<TrackPath> partialPathsToSelection = new List<TrackPath>();
            List<PortBusComp> connectedPorts = startTrack.Ports.FindAll(connPort => { return connPort.IsConnected; });
            // One candidate path is started per connected port. The selected track itself is never
            // added, so each path ends at the last unselected track before the selection.
            foreach (PortBusComp port in connectedPorts)
            {
                TrackPath partialPath = new TrackPath();
                partialPath.Add(startTrack);
                partialPathsToSelection.Add(partialPath);
                BuildPathToSelection(partialPathsToSelection, partialPath, port.ConnectedTrack, port.ConnectedPort);
            }

            foreach (TrackPath onePathToSelection in partialPathsToSelection)
            {
                if (pathToSelection == null)
                {
                    pathToSelection = onePathToSelection;
                }
                else if (onePathToSelection.Count <= pathToSelection.Count)
                {
                    pathToSelection = onePathToSelection;
                }
            }
            return pathToSelection;
        }

        /// <summary>
        /// Identifies the track selection in a path
        /// </summary>
        /// <param name="refTrack">current researched track</param>
        /// <returns>the track selection if any, or null</returns>
        public static TrackPath GetCantonPath(TrackBusComp refTrack)
        {
            TrackPath cantonPath = null;
            // Only a track holding exactly one item is walked; otherwise the result is null.
            if (refTrack.Items.Count == 1 && refTrack.Ports.Count > 0)
            {
                TrackBusComp partialTrack = refTrack;
                PortBusComp partialPort = partialTrack.Ports[0];
                PortBusComp enteredPort = partialPort.OpposedPort;
                // First walk: follow Ports[0] outward through tracks holding exactly one branch,
                // to find one end of the section. The test against refTrack stops it when the
                // section closes into a loop.
                while (partialPort != null && partialPort.IsConnected && partialPort.ConnectedTrack.Items.Count(item => { return item is BranchBusComp; }) == 1 &&  ! partialPort.ConnectedTrack.Equals(refTrack))
                {
                    enteredPort = partialPort.ConnectedPort;
                    partialTrack = partialPort.ConnectedTrack;
                    partialPort = partialPort.ConnectedPort.OpposedPort;
                }

                // reverse is true only for a closed loop. The second walk then stops once refTrack
                // has been added, so no track appears twice.
                bool reverse = partialPort != null && partialPort.IsConnected && partialPort.ConnectedTrack.Equals(refTrack);
                cantonPath = new TrackPath();
                cantonPath.Add(partialTrack);
                // enteredPort faces back the way the first walk came, so the second walk runs from
                // the end found above across the whole section, adding each track in order.
                partialPort = enteredPort;
                while (partialPort != null && partialPort.IsConnected && partialPort.ConnectedTrack.Items.Count(item => { return item is BranchBusComp; }) == 1 && (!reverse || !partialTrack.Equals(refTrack)))
                {
                    partialTrack = partialPort.ConnectedTrack;
                    cantonPath.Add(partialTrack);
                    partialPort = partialPort.ConnectedPort.OpposedPort;
                }
            }
            return cantonPath;
        }

        /// <summary>
        /// Identifies all branches which belong to the track selection, relatively to a reference track
        /// </summary>
        /// <param name="refTrack">current researched track</param>
        /// <returns>the branches collection if any, or null</returns>
        public static List<BranchPort> GetBranchesFromSelection(TrackBusComp refTrack)
        {
            // Returns null unless refTrack is selected and has a selected neighbour through a
            // connected port.
            if (refTrack.State == TrackState.TrackStateSelected && refTrack.Ports.Count > 0)
            {
                TrackBusComp partialTrack = refTrack;
                PortBusComp partialPort = GetTrackSelectionPort(partialTrack);
                if (partialPort != null)
                {
                    BranchPort partialBranchPort = GetSelectedBranch(partialTrack, partialPort);
                    PortBusComp savedPort = partialPort;
                    List<BranchPort> computedPaths = new List<BranchPort>();
                    // A track whose branch is already recorded ends a walk, so a selection that
                    // closes into a loop is walked once.
                    Func<TrackBusComp, bool> isVisited = track => computedPaths.Exists(x => track.Branches.Contains(x.Branch));
                    // First walk: from refTrack away from savedPort's neighbour, recording the
                    // branch taken on each selected track.
                    while (true)
                    {
                        partialBranchPort = GetSelectedBranch(partialTrack, partialPort);
                        // Copies are recorded so that flipping IsInverted below leaves the port's
                        // own branch entries untouched.
                        computedPaths.Add(new BranchPort { Branch = partialBranchPort.Branch, IsInverted = partialBranchPort.IsInverted });
                        PortBusComp oppositePort = partialTrack.GetBranchOppositePort(partialPort, partialBranchPort.Branch);
                        partialTrack = null;
                        if (oppositePort != null)
                        {
                            partialTrack = oppositePort.ConnectedTrack;
                            partialPort = oppositePort.ConnectedPort;
                        }

                        // A null opposite port, an unselected neighbour or a visited track ends the
                        // walk.
                        if (partialTrack == null || partialTrack.State != TrackState.TrackStateSelected || isVisited(partialTrack))
                            break;
                    }

                    // Reversing the list and flipping every direction makes the first walk read
                    // toward refTrack. The second walk can then append from savedPort, and the
                    // result runs end to end in one direction.
                    computedPaths.Reverse();
                    computedPaths.ForEach(x => { x.IsInverted = !x.IsInverted; });
                    if (savedPort != null)
                    {
                        partialTrack = savedPort.ConnectedTrack;
                        partialPort = savedPort.ConnectedPort;
                    }

                    if (partialTrack != null && partialTrack.State == TrackState.TrackStateSelected && !isVisited(partialTrack))
                    {
                        while (true)
                        {
                            partialBranchPort = GetSelectedBranch(partialTrack, partialPort);
                            computedPaths.Add(new BranchPort { Branch = partialBranchPort.Branch, IsInverted = partialBranchPort.IsInverted });
                            PortBusComp oppositePort = partialTrack.GetBranchOppositePort(partialPort, partialBranchPort.Branch);
                            partialTrack = null;
                            if (oppositePort != null)
                            {
                                partialTrack = oppositePort.ConnectedTrack;
                                partialPort = oppositePort.ConnectedPort;
                            }

                            if (partialTrack == null || partialTrack.State != TrackState.TrackStateSelected || isVisited(partialTrack))
                                break;
                        }
                    }

                    return computedPaths;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a subset of paths linking the start track to the selection, revisiting recursively the context
        /// </summary>
        /// <param name="paths">the computed paths collection</param>
        /// <param name="path">current researched path</param>
        /// <param name="track">current researched track</param>
        /// <param name="fromPort">track port used for the track exploration operation</param>
        static void BuildPathToSelection(List<TrackPath> paths, TrackPath path, TrackBusComp track, PortBusComp fromPort)
        {
            // Reaching a selected track ends the branch; the path is kept without that track.
            if (track.State != TrackState.TrackStateSelected)
            {
                path.Add(track);
                TrackPath partialPathToSelection = path.Clone();
                // Turns true once an onward port has been followed. The first onward
                // port extends the current path; each further one works on a copy of the path as
                // it stood at this track.
                bool portFollowed = false;
                foreach (PortBusComp port in track.Ports)
                {
                    // Skipping tracks already in the path as it stood at this track keeps loops in
                    // the network from recursing forever, whatever the first onward port added.
                    if (!Object.ReferenceEquals(port, fromPort) && port.IsConnected && !partialPathToSelection.Exists(port.ConnectedTrack))
                    {
                        if (portFollowed == true)
                        {
                            TrackPath recursivePath = partialPathToSelection.Clone();
                            paths.Add(recursivePath);
                            BuildPathToSelection(paths, recursivePath, port.ConnectedTrack, port.ConnectedPort);
                        }
                        else
                        {
                            BuildPathToSelection(paths, path, port.ConnectedTrack, port.ConnectedPort);
                            portFollowed = true;
                        }
                    }
                }
                // A dead end with no onward port drops the path from the candidates.
                if (!portFollowed)
                {
                    paths.Remove(path);
                }
            }
        }

        /// <summary>
        /// Identifies the track selection port excepting an entered one (if any)
        /// </summary>
        /// <param name="track">the researched track</param>
        /// <param name="enteredPort">the entered port</param>
        /// <returns>the port selected if any, or null</returns>
        static PortBusComp GetTrackSelectionPort(TrackBusComp track, PortBusComp enteredPort = null)
        {
            // Ports are compared by reference, and the first match in list order wins; null if
            // none.
            return track.Ports.FirstOrDefault(x => { return x.IsConnected && (enteredPort == null || ! Object.ReferenceEquals(x, enteredPort)) && x.ConnectedTrack.State == TrackState.TrackStateSelected; });
        }

        /// <summary>
        /// Identifies the first selected branch emerging from a port
        /// </summary>
        /// <param name="track">the researched track</param>
        /// <param name="includedPort">the port where to researched</param>
        /// <returns>the branch selected if any, or the first branch emerging from the port</returns>
        static BranchPort GetSelectedBranch(TrackBusComp track, PortBusComp includedPort)
        {
            // Prefers a branch whose far end leads to a selected track. Otherwise it falls back to
            // the first branch, so the port must carry at least one branch.
            foreach (BranchPort branchPort in includedPort.Branches)
            {
                PortBusComp oppositePort = track.GetBranchOppositePort(includedPort, branchPort.Branch);
                if (oppositePort != null && oppositePort.IsConnected && oppositePort.ConnectedTrack.State == TrackState.TrackStateSelected)
                {
                    return branchPort;
                }
            }
            return includedPort.Branches[0];
        }

        /// <summary>
        /// Extends a path with the connected selected tracks, up to the end of the selection
        /// </summary>
        /// <param name="path">current researched path</param>
        /// <param name="track">current researched track</param>
        /// <param name="port">track port used for the track exploration operation</param>
        static void BuildPathToSelectionEnd(TrackPath path, TrackBusComp track, PortBusComp port)
        {
            TrackBusComp nextTrack = port.ConnectedTrack;
            // Stops at an unselected or missing neighbour, or at a track already in the path; the
            // last case ends the recursion on closed loops.
            if (nextTrack != null && nextTrack.State == TrackState.TrackStateSelected && !path.Tracks.Contains(nextTrack))
            {
                path.Add(nextTrack);
                // Only the entry port's opposed port is followed, so there is at most one
                // continuation per track.
                PortBusComp onePort = port.ConnectedPort.OpposedPort;
                if (onePort != null && onePort.IsConnected)
                {
                    BuildPathToSelectionEnd(path, nextTrack, onePort);
                }
            }
        }
    }
}

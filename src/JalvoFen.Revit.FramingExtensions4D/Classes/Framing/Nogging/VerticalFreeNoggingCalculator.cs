/*
 * Gathers the vertical lines and beams that free vertical noggings are laid out against. The
 * source is either the calculator's own frame or a main frame resolved from the host. The query
 * reads the frame's vertical nogging settings, with the opening flag briefly overridden as noted
 * inline.
 */
using JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using JalvoFen.Revit.FramingExtensions4D.Classes.Framing.NoggingUtils;
using JalvoFen.Revit.FramingExtensions4D.Classes.Services.GetFrameElement;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using JalvoFen.Geometry;
using System.Collections.Concurrent;
using System.Windows;
using Autodesk.Revit.DB.Structure;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.Framing.Nogging {
	public class VerticalFreeNoggingCalculator {
		readonly FramingHost _frameHost;
		readonly TotalFrame _frame;
		TwoArrayNoggingsManager _twoArrayManager;

		public VerticalFreeNoggingCalculator(FramingHost frameHost, TotalFrame frame) {
			_frameHost = frameHost;
			_frame = frame;
		}

		/// <summary>
		/// Returns an empty list if no main frame is found, if the settings are not vertical free
		/// nogging settings, or if anything throws.
		/// </summary>
		public List<LineBeamAndSegmentUID> GetMainFrameLines(bool isByCurrentFrame) {
			List<LineBeamAndSegmentUID> result = new List<LineBeamAndSegmentUID>();
			try {
				TotalFrame mainFrame;
				if (isByCurrentFrame) {
					mainFrame = _frame;
				}
				else {
					// May return null, which leaves the result empty.
					mainFrame = TotalFrameUtils.GetMainFrameForAlignWithMainFrame(_frameHost, _frame);
				}
				if (mainFrame != null) {
					if (_frame.VerticalFreeNoggingManager.Settings.Settings is DataClasses.DefaultConfig.VerticalFreeNogingInfo verticalSetting) {
						var settings = verticalSetting.Settings;
						// Cleared on the shared settings object for the query alone, so
						// built-in-place openings are always included; the user's value is put back
						// after it.
						var dontTakeBuildInPlace = settings.OpeningSettings.DontTakeBuildInPlace;
						settings.OpeningSettings.DontTakeBuildInPlace = false;
						try {
							result = TotalFrameUtils.GetVerticalLinesAndBeams(mainFrame, _frameHost.Document, null, settings, true);
						}
						finally {
							// Runs even when the query throws, so the user's flag is restored
							// before the outer catch swallows the error.
							settings.OpeningSettings.DontTakeBuildInPlace = dontTakeBuildInPlace;
						}
					}
				}
			}
			catch {
			}
			return result;
		}
	}
}

#pragma warning disable 1591

namespace Oscilloscope.Graph.Properties {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Oscilloscope.Graph.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap addcomment {
            get {
                object obj = ResourceManager.GetObject("addcomment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AddComment_16_trans {
            get {
                object obj = ResourceManager.GetObject("AddComment_16_trans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AssignCursor2_16_trans {
            get {
                object obj = ResourceManager.GetObject("AssignCursor2_16_trans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AxisLabel_0_hr_1_min {
            get {
                return ResourceManager.GetString("AxisLabel_0_hr_1_min", resourceCulture);
            }
        }
        
        internal static string AxisLabel_0_hr_1_min_2_sec {
            get {
                return ResourceManager.GetString("AxisLabel_0_hr_1_min_2_sec", resourceCulture);
            }
        }
        
        internal static string AxisLabel_0_min {
            get {
                return ResourceManager.GetString("AxisLabel_0_min", resourceCulture);
            }
        }
        
        internal static string AxisLabel_0_min_1_sec {
            get {
                return ResourceManager.GetString("AxisLabel_0_min_1_sec", resourceCulture);
            }
        }
        
        internal static string AxisLabel_0_ms {
            get {
                return ResourceManager.GetString("AxisLabel_0_ms", resourceCulture);
            }
        }
        
        internal static string AxisLabel_0_sec {
            get {
                return ResourceManager.GetString("AxisLabel_0_sec", resourceCulture);
            }
        }
        
        internal static string AxisLabel_0_sec_1_ms {
            get {
                return ResourceManager.GetString("AxisLabel_0_sec_1_ms", resourceCulture);
            }
        }
        
        internal static string CopyTrace_Filter {
            get {
                return ResourceManager.GetString("CopyTrace_Filter", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeleteAllTraces_16_trans_2 {
            get {
                object obj = ResourceManager.GetObject("DeleteAllTraces_16_trans_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pan {
            get {
                object obj = ResourceManager.GetObject("Pan", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] Panning {
            get {
                object obj = ResourceManager.GetObject("Panning", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] PanReady {
            get {
                object obj = ResourceManager.GetObject("PanReady", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap selector {
            get {
                object obj = ResourceManager.GetObject("selector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Settings_PanningCursor {
            get {
                return ResourceManager.GetString("Settings_PanningCursor", resourceCulture);
            }
        }
        
        internal static string Settings_PanreadyCursor {
            get {
                return ResourceManager.GetString("Settings_PanreadyCursor", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SMScrollCentre {
            get {
                object obj = ResourceManager.GetObject("SMScrollCentre", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SMScrollLeftEdge {
            get {
                object obj = ResourceManager.GetObject("SMScrollLeftEdge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SMScrollRightEdge {
            get {
                object obj = ResourceManager.GetObject("SMScrollRightEdge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SoMoveScrollbar {
            get {
                object obj = ResourceManager.GetObject("SoMoveScrollbar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Tooltip_AutoScale {
            get {
                return ResourceManager.GetString("Tooltip_AutoScale", resourceCulture);
            }
        }
        
        internal static string Tooltip_CopyTraceImage {
            get {
                return ResourceManager.GetString("Tooltip_CopyTraceImage", resourceCulture);
            }
        }

        internal static string TOOLTIP_FORMAT {
            get {
                return ResourceManager.GetString("TOOLTIP_FORMAT", resourceCulture);
            }
        }

        internal static string TOOLTIP_FORMATKT {
            get {
                return ResourceManager.GetString("TOOLTIP_FORMATKT", resourceCulture);
            }
        }
        
        internal static string Tooltip_Help {
            get {
                return ResourceManager.GetString("Tooltip_Help", resourceCulture);
            }
        }
        
        internal static string Tooltip_Pan {
            get {
                return ResourceManager.GetString("Tooltip_Pan", resourceCulture);
            }
        }
        
        internal static string Tooltip_ShowCursor {
            get {
                return ResourceManager.GetString("Tooltip_ShowCursor", resourceCulture);
            }
        }
        
        internal static string Tooltip_ShowLegend {
            get {
                return ResourceManager.GetString("Tooltip_ShowLegend", resourceCulture);
            }
        }
        
        internal static string Tooltip_Switch {
            get {
                return ResourceManager.GetString("Tooltip_Switch", resourceCulture);
            }
        }
        
        internal static string Tooltip_ZoomArea {
            get {
                return ResourceManager.GetString("Tooltip_ZoomArea", resourceCulture);
            }
        }
        
        internal static string Tooltip_ZoomIn {
            get {
                return ResourceManager.GetString("Tooltip_ZoomIn", resourceCulture);
            }
        }
        
        internal static string Tooltip_ZoomOut {
            get {
                return ResourceManager.GetString("Tooltip_ZoomOut", resourceCulture);
            }
        }

        internal static string TraceImage_FileName {
            get {
                return ResourceManager.GetString("TraceImage_FileName", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

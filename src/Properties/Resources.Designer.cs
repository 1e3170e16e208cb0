namespace SolvaTo.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SolvaTo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap Alarm_Active
        {
            get { return GetBitmap("Alarm_Active"); }
        }

        internal static global::System.Drawing.Bitmap Alarm_Clear
        {
            get { return GetBitmap("Alarm_Clear"); }
        }

        internal static global::System.Drawing.Bitmap Alarm_Warning
        {
            get { return GetBitmap("Alarm_Warning"); }
        }

        internal static global::System.Drawing.Bitmap BlankBar
        {
            get { return GetBitmap("BlankBar"); }
        }

        internal static global::System.Drawing.Bitmap Helpss1
        {
            get { return GetBitmap("Helpss1"); }
        }

        internal static global::System.Drawing.Bitmap LayoutBottom
        {
            get { return GetBitmap("LayoutBottom"); }
        }

        internal static global::System.Drawing.Bitmap LayoutLargeMainGraph
        {
            get { return GetBitmap("LayoutLargeMainGraph"); }
        }

        internal static global::System.Drawing.Bitmap LayoutLargeMainGraphwArrow
        {
            get { return GetBitmap("LayoutLargeMainGraphwArrow"); }
        }

        internal static global::System.Drawing.Bitmap LayoutLargeMainGraphwArrow1
        {
            get { return GetBitmap("LayoutLargeMainGraphwArrow1"); }
        }

        internal static global::System.Drawing.Bitmap LayoutLargeTable
        {
            get { return GetBitmap("LayoutLargeTable"); }
        }

        internal static global::System.Drawing.Bitmap LayoutLargeTablewArrow
        {
            get { return GetBitmap("LayoutLargeTablewArrow"); }
        }

        internal static global::System.Drawing.Bitmap LayoutNormal
        {
            get { return GetBitmap("LayoutNormal"); }
        }

        internal static global::System.Drawing.Bitmap LayoutNoTable
        {
            get { return GetBitmap("LayoutNoTable"); }
        }

        internal static global::System.Drawing.Bitmap LayoutNoTablewArrow
        {
            get { return GetBitmap("LayoutNoTablewArrow"); }
        }

        internal static global::System.Drawing.Bitmap LayoutRealtime
        {
            get { return GetBitmap("LayoutRealtime"); }
        }

        internal static global::System.Drawing.Bitmap LayoutRec
        {
            get { return GetBitmap("LayoutRec"); }
        }

        internal static global::System.Drawing.Bitmap Minimize_down
        {
            get { return GetBitmap("Minimize_down"); }
        }

        internal static global::System.Drawing.Bitmap Minimize_up
        {
            get { return GetBitmap("Minimize_up"); }
        }

        internal static global::System.Drawing.Bitmap ppslogo_SplashSize
        {
            get { return GetBitmap("ppslogo_SplashSize"); }
        }

        internal static global::System.Drawing.Bitmap warning_icon_hi
        {
            get { return GetBitmap("warning_icon_hi"); }
        }

        internal static global::System.Drawing.Bitmap warning_icon_th
        {
            get { return GetBitmap("warning_icon_th"); }
        }

        internal static global::System.Drawing.Bitmap WiderTable
        {
            get { return GetBitmap("WiderTable"); }
        }

        internal static global::System.Drawing.Bitmap zoom_inss
        {
            get { return GetBitmap("zoom_inss"); }
        }

        internal static global::System.Drawing.Bitmap zoom_outss
        {
            get { return GetBitmap("zoom_outss"); }
        }

        internal static global::System.Drawing.Bitmap zoomall_disabled1
        {
            get { return GetBitmap("zoomall_disabled1"); }
        }

        internal static global::System.Drawing.Bitmap zoomall_enabled
        {
            get { return GetBitmap("zoomall_enabled"); }
        }
    }
}

/*
 * Typed static accessors for bitmaps stored in the assembly's embedded resources. Every property
 * routes through one shared ResourceManager, created on first use, and through a culture field
 * that any caller may set. Each getter asks the manager for its key under that culture and casts
 * the result to Bitmap, so callers get images by property name.
 */
namespace evderix.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        /// <summary>
        /// Created once, by the first read of ResourceManager, and then reused by every bitmap
        /// getter.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null unless Culture is set; GetObject with a null culture falls back to the current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The base name passed to the constructor must match the embedded resource's
                // manifest name, or every later GetObject call fails with
                // MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("evderix.Properties.Resources", typeof(Resources).Assembly);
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
            // Setting this changes the culture used by every later bitmap lookup in the process,
            // not just the next one.
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap background {
            get {
                // Keys are the stored resource names, which can contain hyphens where the property
                // uses underscores; for example, evderix_top reads the key "evderix-top".
                object obj = ResourceManager.GetObject("background", resourceCulture);
                // A missing key makes GetObject return null, so the property returns null; a
                // resource that is not a Bitmap makes the cast throw InvalidCastException.
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Evderix {
            get {
                object obj = ResourceManager.GetObject("Evderix", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap evderix_top {
            get {
                object obj = ResourceManager.GetObject("evderix-top", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// Its key, "evderix-top1", is separate from "evderix-top", so the two return different
        /// resources.
        /// </summary>
        internal static System.Drawing.Bitmap evderix_top1 {
            get {
                object obj = ResourceManager.GetObject("evderix-top1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bradelio_education {
            get {
                object obj = ResourceManager.GetObject("bradelio-education", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap menu_btn {
            get {
                object obj = ResourceManager.GetObject("menu-btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap menu_button {
            get {
                object obj = ResourceManager.GetObject("menu-button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap page1 {
            get {
                object obj = ResourceManager.GetObject("page1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap popup_gradiant {
            get {
                object obj = ResourceManager.GetObject("popup-gradiant", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap registerbtn {
            get {
                object obj = ResourceManager.GetObject("registerbtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

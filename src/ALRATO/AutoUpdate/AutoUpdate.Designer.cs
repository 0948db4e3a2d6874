namespace ALRATO.AutoUpdate
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class AutoUpdate {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        private static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ALRATO.AutoUpdate.AutoUpdate", typeof(AutoUpdate).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string ResourceText01 {
            get {
                return ResourceManager.GetString("ResourceText01", resourceCulture);
            }
        }

        internal static string ResourceText02 {
            get {
                return ResourceManager.GetString("ResourceText02", resourceCulture);
            }
        }

        internal static string ResourceText03 {
            get {
                return ResourceManager.GetString("ResourceText03", resourceCulture);
            }
        }

        internal static string ResourceText04 {
            get {
                return ResourceManager.GetString("ResourceText04", resourceCulture);
            }
        }

        internal static string ResourceText05 {
            get {
                return ResourceManager.GetString("ResourceText05", resourceCulture);
            }
        }

        internal static string ResourceText06 {
            get {
                return ResourceManager.GetString("ResourceText06", resourceCulture);
            }
        }

        internal static string ResourceText07 {
            get {
                return ResourceManager.GetString("ResourceText07", resourceCulture);
            }
        }

        internal static string ResourceText08 {
            get {
                return ResourceManager.GetString("ResourceText08", resourceCulture);
            }
        }

        internal static string ResourceText09 {
            get {
                return ResourceManager.GetString("ResourceText09", resourceCulture);
            }
        }

        internal static string ResourceText10 {
            get {
                return ResourceManager.GetString("ResourceText10", resourceCulture);
            }
        }

        internal static string ResourceText11 {
            get {
                return ResourceManager.GetString("ResourceText11", resourceCulture);
            }
        }

        internal static string ResourceText12 {
            get {
                return ResourceManager.GetString("ResourceText12", resourceCulture);
            }
        }

        internal static string ResourceText13 {
            get {
                return ResourceManager.GetString("ResourceText13", resourceCulture);
            }
        }

        internal static string ResourceText14 {
            get {
                return ResourceManager.GetString("ResourceText14", resourceCulture);
            }
        }

        internal static string ResourceText15 {
            get {
                return ResourceManager.GetString("ResourceText15", resourceCulture);
            }
        }

        internal static string ResourceText16 {
            get {
                return ResourceManager.GetString("ResourceText16", resourceCulture);
            }
        }

        internal static string ResourceText17 {
            get {
                return ResourceManager.GetString("ResourceText17", resourceCulture);
            }
        }

        internal static string ResourceText18 {
            get {
                return ResourceManager.GetString("ResourceText18", resourceCulture);
            }
        }
    }
}

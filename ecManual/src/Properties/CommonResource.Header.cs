/*
 * Holds the static state that every CommonResource string getter shares: a ResourceManager over
 * the CommonResource table embedded in this assembly, and the culture passed to each lookup. The
 * constructor is internal and the properties are static, so callers use the type itself rather
 * than an instance.
 */
namespace ARM.Properties {
    using System;


    /// <summary>
    ///   The generated header of the CommonResource pieces: the resource manager over the strings
    ///   of CommonResource.resx and the culture every getter looks up.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class CommonResource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommonResource() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built on first access, without locking, and is reused after that.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the name of the embedded resource in this assembly,
                    // or lookups fail.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ARM.Properties.CommonResource", typeof(CommonResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // While this is null, GetString uses the current thread's UI culture.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}

namespace DSPptBackstageAddIn.Properties {
    /// <summary>
    ///   Ceci est une classe de ressource fortement typée, destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DSPptBackstageAddIn.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Open as editable.
        /// </summary>
        internal static string allowEditing {
            get {
                return ResourceManager.GetString("allowEditing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The file format &apos;{0}&apos; is not supported..
        /// </summary>
        internal static string badFileFormat {
            get {
                return ResourceManager.GetString("badFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Browse....
        /// </summary>
        internal static string browse {
            get {
                return ResourceManager.GetString("browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Browse to a DocuShare Open Collection. 
        ///Click the &gt; symbol to open the collection, and click &quot;Open&quot; to select a document..
        /// </summary>
        internal static string browserCaptionOpen {
            get {
                return ResourceManager.GetString("browserCaptionOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Browse to a DocuShare Save Collection.
        ///Click the &gt; symbol to open the collection, and click &quot;Save&quot; to select a location to save your document..
        /// </summary>
        internal static string browserCaptionSave {
            get {
                return ResourceManager.GetString("browserCaptionSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée semblable à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap checkin {
            get {
                object obj = ResourceManager.GetObject("checkin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contacting server....
        /// </summary>
        internal static string contactingServer {
            get {
                return ResourceManager.GetString("contactingServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DocuShare.
        /// </summary>
        internal static string docuShare {
            get {
                return ResourceManager.GetString("docuShare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Icon localisée semblable à (Icône).
        /// </summary>
        internal static System.Drawing.Icon DocuShare_logo {
            get {
                object obj = ResourceManager.GetObject("DocuShare_logo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée semblable à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ds_four_squares {
            get {
                object obj = ResourceManager.GetObject("ds_four_squares", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enter or select URL..
        /// </summary>
        internal static string enterOrSelectURL {
            get {
                return ResourceManager.GetString("enterOrSelectURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à WebDAV is disabled..
        /// </summary>
        internal static string featureDisabled {
            get {
                return ResourceManager.GetString("featureDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Feature not supported because webDAV support is only included with DocuShare 6.0.1 and later..
        /// </summary>
        internal static string featureNotSupported {
            get {
                return ResourceManager.GetString("featureNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource de type System.Drawing.Bitmap localisée semblable à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap getfile {
            get {
                object obj = ResourceManager.GetObject("getfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invalid DocuShare server URL. Please enter the URL for the desired DocuShare server, e.g.:.
        /// </summary>
        internal static string invalidServerURL {
            get {
                return ResourceManager.GetString("invalidServerURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Open from DocuShare.
        /// </summary>
        internal static string openFromDocuShare {
            get {
                return ResourceManager.GetString("openFromDocuShare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Presentation (*pptx).
        /// </summary>
        internal static string ppSaveAsOpenXMLPresentation {
            get {
                return ResourceManager.GetString("ppSaveAsOpenXMLPresentation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Portable Document
        ///Format (*.pdf).
        /// </summary>
        internal static string ppSaveAsPDF {
            get {
                return ResourceManager.GetString("ppSaveAsPDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Presentation (*ppt).
        /// </summary>
        internal static string ppSaveAsPresentation {
            get {
                return ResourceManager.GetString("ppSaveAsPresentation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to open the file. The file format may not be valid..
        /// </summary>
        internal static string pptOpenException {
            get {
                return ResourceManager.GetString("pptOpenException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Save format to New DocuShare:.
        /// </summary>
        internal static string saveFormat {
            get {
                return ResourceManager.GetString("saveFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Save as New to DocuShare.
        /// </summary>
        internal static string saveToDocuShare {
            get {
                return ResourceManager.GetString("saveToDocuShare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Server could not be found. Please check server URL..
        /// </summary>
        internal static string serverNotFound {
            get {
                return ResourceManager.GetString("serverNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unexpected server error. Status code: .
        /// </summary>
        internal static string unexpectedServerError {
            get {
                return ResourceManager.GetString("unexpectedServerError", resourceCulture);
            }
        }
    }
}

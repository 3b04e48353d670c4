using System.Reflection;

namespace FileCopy.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager _resMgr;
        private static global::System.Globalization.CultureInfo _resCulture;
        
        /// <summary>
        ///   Initialisiert eine neu erstellte Instanz der Resources-Klasse (Klasse), die von derjenigen abgeleitet ist.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
				
                if (_resMgr == null) {
                    global::System.Resources.ResourceManager staticMgr = new global::System.Resources.ResourceManager("FileCopy.Properties.Resources", typeof(Resources).Assembly);
                    _resMgr = staticMgr;
                }
				
                return _resMgr;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle Ressourcennachschlagevorgänge,
        ///   die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resCulture;
            }
            set {
                _resCulture = value;
            }
        }
    }
}

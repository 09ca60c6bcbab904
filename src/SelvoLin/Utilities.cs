using System;
using System.IO;
using System.Reflection;

namespace SelvoLin
{
    /// <summary>
    /// permet d'avoir des fonctions de gestion utile.
    /// </summary>
    public class Utilities
    {
		/// <summary>
		/// Le chemin de l'application.
		/// </summary>
        public static string applicationPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
		/// <summary>
		/// variable aleatoire.
		/// </summary>
        public static Random random = new System.Random(Environment.TickCount);
    }
}

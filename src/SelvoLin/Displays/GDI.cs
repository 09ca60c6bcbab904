using System.Windows.Forms;
using System.Drawing;

namespace SelvoLin.Displays
{
	/// <summary>
	/// Cette classe utilise l'api GDI de win32 pour l'affichage des images.
	/// </summary>
	public partial class GDI : Base
	{
		/// <summary>
		/// Cette classe herite de Displays.base.image et utilise GDI dans sa version 'full' win32.
		/// </summary>
		public class Image : Base.Image
        {
			/// <summary>
			/// Un pointeur vers l'image GDI.
			/// </summary>
            public System.Drawing.Bitmap image;
			/// <summary>
			/// Indique si la couleur rose doit etre cachée ou non.
			/// </summary>
            public bool useTransparancy;
			/// <summary>
			/// Cette methode initialise une image en la chargeant a partir du disque.
			/// </summary>
			/// <param name="name">le nom de l'image (dans le repertoire images).</param>
			/// <param name="transparentColor">la couleur qui agira comme transparente ou NULL pour ne pas en utiliser.</param>
			public Image(string name, Color transparentColor)
            {
                // Any non-null key turns transparency on. The colour value itself is never read,
                // because drawing always uses the key held in imgAtt.
                useTransparancy = (transparentColor != null);
                // applicationPath has no trailing separator, so one is inserted. Any load failure
                // becomes a generic exception that carries the file name.
                try { image = new Bitmap(new System.IO.FileStream(Utilities.applicationPath + @"\" + name, System.IO.FileMode.Open, System.IO.FileAccess.Read)); }
                catch { throw new System.Exception("Unable to load image: " + name); }
                height = image.Height;
                width = image.Width;
            }
            public override Base.Rectangle fullRect { get { return new Rectangle(0, 0, width, height); } }
        }
		/// <summary>
		///  représente un rectangle.
		/// </summary>
		public partial class Rectangle : Base.Rectangle
        {
			/// <summary>
			/// Un pointeur vers l'objet du rectangle GDI.
			/// </summary>
            public System.Drawing.Rectangle rect;
			/// <summary>
			/// Cette methode initialise un rectangle.
			/// </summary>
			public Rectangle(int x, int y, int width, int height)
			{
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
				rect = new System.Drawing.Rectangle(x, y, width, height);
			}
			/// <summary>
			/// Cette methode initialise un rectangle a partir de deux coins opposés.
			/// </summary>
			public Rectangle(int x0, int y0, int x1, int y1, object toBeNull) : this(x0, y0, x1 - x0, y1 - y0) { }
			/// <summary>
			/// Indique si un point se trouve a l'interieur d'un rectangle.
			/// </summary>
			/// <param name="pX">la coordonné X du point.</param>
			/// <param name="pY">la coordonné Y du point.</param>
			/// <returns>retourne vrai si le point est a l'interieur sinon retourne faux.</returns>
			public override bool contains(int pX, int pY) { return rect.Contains(pX, pY); }
		}
		/// <summary>
		/// représente une couleur.
		/// </summary>
		public class Color : Base.Color
        {
			/// <summary>
			/// Un pointeur vers l'objet couleur GDI.
			/// </summary>
            public System.Drawing.Color color;
			/// <summary>
			/// Cette methode initialise une couleur.
			/// </summary>
			/// <param name="red">la composante rouge. (Hexa, par exemple : 0xFF)</param>
			/// <param name="green">la composante verte. (Hexa, par exemple : 0xFF)</param>
			/// <param name="blue">la composante bleu. (Hexa, par exemple : 0xFF)</param>
			public Color(byte red, byte green, byte blue) { color = System.Drawing.Color.FromArgb(red, green, blue); }
		}
		/// <summary>
		/// représente un point.
		/// </summary>
		public class Point : Base.Point
        {
            private int x, y;
			/// <summary>
			/// Cette methode initialise un point.
			/// </summary>
			/// <param name="x">la coordonné x.</param>
			/// <param name="y">la coordonné y.</param>
			public Point(int X, int Y) { x = X; y = Y; }
            public override int X { get { return x; } }
            public override int Y { get { return y; } }
        }

		private System.Drawing.Graphics screenGraphics, bufferGraphics;
        private System.Drawing.Bitmap bufferBmp;
        private System.Drawing.Imaging.ImageAttributes imgAtt;
		/// <summary>
		/// Cette methode initialise le mode graphique d'affichage GDI a partir d'un formulaire.
		/// </summary>
		/// <param name="form">un formulaire qui specifie le mode graphique.</param>
		public GDI(Form form)
        {
			// Everything is drawn into this off-screen bitmap, and finishDraw copies it to the
			// form in one call. The buffer is sized once from the client area, so later resizing
			// of the form is not followed.
			bufferBmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
            screenGraphics = form.CreateGraphics();
            bufferGraphics = Graphics.FromImage(bufferBmp);
            imgAtt = new System.Drawing.Imaging.ImageAttributes();
            // Low and high keys are the same, so only exact pure magenta (255, 0, 255) pixels are
            // skipped when an image is drawn with imgAtt.
            imgAtt.SetColorKey(System.Drawing.Color.FromArgb(255, 0, 255), System.Drawing.Color.FromArgb(255, 0, 255));
        }

        /// <summary>
        /// GDI keeps one persistent buffer, so there is nothing to prepare before a frame.
        /// </summary>
        public override void beginDraw() { }
        /// <summary>
        /// Presents the whole back buffer at the top left of the form.
        /// </summary>
        public override void finishDraw() { screenGraphics.DrawImage(bufferBmp, 0, 0); }
		/// <summary>
		/// Cette methode permet de nettoyer l'ecran.
		/// </summary>
		/// <param name="color">La couleur qui servira a remplir l'ecran.</param>
        public override void clear(Base.Color color)
        {
            using (SolidBrush brush = new SolidBrush(((Color)color).color))
                bufferGraphics.FillRectangle(brush, 0, 0, bufferBmp.Width, bufferBmp.Height);
        }
		/// <summary>
		/// Cette methode permet de retourner un objet permettant la gestion des couleurs.
		/// </summary>
		/// <param name="R">rouge (0 a 255).</param>
		/// <param name="G">vert (0 a 255).</param>
		/// <param name="B">bleu (0 a 255).</param>
        /// <returns>Retourne une nouvelle instance d'une couleur.</returns>
        public override Base.Color getColor(byte R, byte G, byte B) { return new Color(R, G, B); }
		/// <summary>
		/// Cette methode permet de dessiner une image.
		/// </summary>
		/// <param name="image">L'image à dessiner.</param>
		/// <param name="dX">La coordonné X de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="dY">La coordonné Y de départ (à la place du point superieur/gauche levé).</param>
        public override void drawImage(Base.Image image, int dX, int dY)
        {
            // The colour keyed path needs the rectangle and attributes overload, because the plain
            // DrawImage ignores imgAtt.
            if (((Image)image).useTransparancy)
                bufferGraphics.DrawImage(((Image)image).image, new System.Drawing.Rectangle(dX, dY, image.width, image.height), 0, 0, image.width, image.height, GraphicsUnit.Pixel, imgAtt);
            else
                bufferGraphics.DrawImage(((Image)image).image, dX, dY);
        }
		/// <summary>
		/// Cette methode permet de dessiner une image.
		/// </summary>
		/// <param name="image">L'image à dessiner.</param>
		/// <param name="dX">La coordonné X de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="dY">La coordonné Y de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="src">Les cordonnées de du pixel de (bitmap) gauche en haut a prendre en compte.</param>
        public override void drawImage(Base.Image image, int dX, int dY, Base.Rectangle src)
        {
            // The keyed path reads the public x, y, width and height fields of src. The plain path
            // reads its rect field, so both must describe the same area.
            if (((Image)image).useTransparancy)
                bufferGraphics.DrawImage(((Image)image).image, new System.Drawing.Rectangle(dX, dY, src.width, src.height), src.x, src.y, src.width, src.height, GraphicsUnit.Pixel, imgAtt);
            else
                bufferGraphics.DrawImage(((Image)image).image, dX, dY, ((Rectangle)src).rect, GraphicsUnit.Pixel);
        }
		/// <summary>
		/// efface ce qu'il y avait au centre et dessine la nouvelle image a un certain angle.
		/// </summary>
		/// <param name="image">L'image a dessiner.</param>
		/// <param name="x">La coordonné X de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="y">La coordonné Y de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="angle">L'angle en radiant.</param>
        public override void drawImageRotated(Base.Image image, int dX, int dY, double angle)
        {
            // The angle is not used by this back end. The image is drawn upright and centred on
            // (dX, dY), always with the magenta key.
            bufferGraphics.DrawImage(((Image)image).image, new System.Drawing.Rectangle(dX - image.width / 2, dY - image.height / 2, image.width, image.height), 0, 0, image.width, image.height, GraphicsUnit.Pixel, imgAtt);
        }
		/// <summary>
		/// Cette methode permet de dessiner une ligne horizontale.
		/// </summary>
		/// <param name="x">La coordonné X de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="y">La coordonné Y de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="color">La couleur de la ligne.</param>
		/// <param name="length">La longueur de la ligne.</param>
		public override void drawLineH(int x, int y, int length, Base.Color color)
		{
			using (System.Drawing.Pen pen = new System.Drawing.Pen(((Color)color).color))
				bufferGraphics.DrawLine(pen, x, y, x + length, y);
		}
		/// <summary>
		/// Cette methode permet de dessiner un pixel.
		/// </summary>
		/// <param name="x">La coordonné X de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="y">La coordonné Y de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="color">La couleur du pixel à dessiner.</param>
		public override void drawPixel(int x, int y, Base.Color color) { bufferBmp.SetPixel(x, y, ((Color)color).color); }
        public override void dispose()
        {
            bufferGraphics.Dispose();
            screenGraphics.Dispose();
            bufferBmp.Dispose();
            imgAtt.Dispose();
        }
		/// <summary>
		/// Cette methode permet de retourner un objet permettant la gestion d'un  point.
		/// </summary>
		/// <param name="x">La coordonné X.</param>
		/// <param name="y">La coordonné Y.</param>
        /// <returns>Retourne une nouvelle instance d'un point.</returns>
        public override Base.Point getPoint(int x, int y) { return new Point(x, y); }
		/// <summary>
		/// Cette methode permet de retourner un objet permettant la gestion d'un rectangle.
		/// </summary>
		/// <param name="x">La coordonné X.</param>
		/// <param name="y">La coordonné Y.</param>
		/// <param name="width">La longueur du rectangle.</param>
		/// <param name="height">La largeur du rectangle.</param>
        /// <returns>Retourne une nouvelle instance d'un rectangle.</returns>
        public override Base.Rectangle getRect(int x, int y, int width, int height) { return new Rectangle(x, y, width, height); }
		/// <summary>
		/// Cette methode permet de retourner un objet permettant la gestion d'un rectangle.
		/// </summary>
		/// <param name="x0">La coordonné X du 1er point.</param>
		/// <param name="y0">La coordonné Y du 1er point.</param>
		/// <param name="x1">La coordonné X du second point.</param>
		/// <param name="y1">La coordonné Y du second point.</param>
		/// <param name="toBeNull">Un parametre pour differer le 5eme parametre identique aux autres. Il suffit de mettre NULL.</param>
        /// <returns>Retourne une nouvelle instance d'un rectangle.</returns>
        public override Base.Rectangle getRect(int x0, int y0, int x1, int y1, object toBeNull) { return new Rectangle(x0, y0, x1, y1, null); }
		/// <summary>
		/// Cette methode permet de charger et d'initialiser une image.
		/// </summary>
		/// <param name="name">Le nom de l'image à charger.</param>
		/// <param name="hidePink">Indique si la couleur utilisée dans les images ressemble au rose.</param>
		/// <returns>Retourne une nouvelle instance d'une image.</returns>
        public override Base.Image loadImage(string name, bool hidePink) { return new Image(name, hidePink ? new Color(0xFF, 0, 0xFF) : null); }
        /// <summary>
        /// Blending has no effect in this back end.
        /// </summary>
        public override void SetBlending(byte alpha) { }
		/// <summary>
		/// Cette methode permet de dessiner une ligne.
		/// </summary>
		/// <param name="x1">La coordonné X du 1er point.</param>
		/// <param name="y1">La coordonné Y du 1er point.</param>
		/// <param name="x2">La coordonné X du second point.</param>
		/// <param name="y2">La coordonné Y du second point.</param>
		/// <param name="color">La couleur de la ligne.</param>
		public override void drawLine(int x1, int y1, int x2, int y2, Base.Color color)
		{
			using (System.Drawing.Pen pen = new System.Drawing.Pen(((Color)color).color))
				bufferGraphics.DrawLine(pen, x1, y1, x2, y2);
		}
        /// <summary>
        /// Draws nothing in this back end.
        /// </summary>
        public override void drawImageStretched(int x, int y, Base.Image image, int pixelFactor) { }
		/// <summary>
		/// Cette methode permet de basculer sur une image pour y dessiner dessus.
		/// </summary>
		/// <param name="image">L'image sur laquelle on va dessiner.</param>
		public override void SetRenderTarget(Base.Image image)
        {
            // Drawing into an image is only supported by the PfNet back end.
            throw new System.Exception("The method or operation is not implemented.");
        }
    }
}

using System;
namespace SelvoLin.Displays
{
	/// <summary>
	/// Cette classe abstraite represente les methodes de gestion de mode graphique et d'affichage.
	/// </summary>
	public abstract class Base
	{
		/// <summary>
		/// Cette classe abstraite represente les methodes de gestion des images.
		/// </summary>
		public abstract class Image
        {
            public int height, width;
			public abstract Base.Rectangle fullRect { get; }
        }
		/// <summary>
		/// Cette classe abstraite represente les methodes de gestion d'un rectangle.
		/// </summary>
		public abstract class Rectangle
        {
            public int x, y, height, width;
			public abstract bool contains(int pX, int pY);
        }
		/// <summary>
		/// Cette classe abstraite represente les methodes de gestion d'une couleur.
		/// </summary>
		public abstract class Color { }
		/// <summary>
		/// Cette classe abstraite represente les methodes de gestion d'un point.
		/// </summary>
		public abstract class Point
        {
            public abstract int X { get; }
            public abstract int Y { get; }
        }
		/// <summary>
		/// Cette methode permet de charger et d'initialiser une image.
		/// </summary>
		/// <param name="name">Le nom de l'image à charger.</param>
		/// <param name="hidePink">Indique si la couleur utilisée dans les images ressemble au rose.</param>
		/// <returns>Retourne une nouvelle instance d'une image.</returns>
		public abstract Image loadImage(string name, bool hidePink);
        /// <summary>
        /// Cette methode permet de retourner un objet permettant la gestion d'un rectangle.
        /// </summary>
        /// <param name="x">La coordonné X.</param>
        /// <param name="y">La coordonné Y.</param>
        /// <param name="width">La longueur du rectangle.</param>
        /// <param name="height">La largeur du rectangle.</param>
        /// <returns>Retourne une nouvelle instance d'un rectangle.</returns>
        public abstract Rectangle getRect(int x, int y, int width, int height);
        /// <summary>
        /// Cette methode permet de retourner un objet permettant la gestion d'un rectangle.
        /// </summary>
        /// <param name="x0">La coordonné X du 1er point.</param>
        /// <param name="y0">La coordonné Y du 1er point.</param>
        /// <param name="x1">La coordonné X du second point.</param>
        /// <param name="y1">La coordonné Y du second point.</param>
        /// <param name="toBeNull">Un parametre pour differer le 5eme parametre identique aux autres. Il suffit de mettre NULL.</param>
        /// <returns>Retourne une nouvelle instance d'un rectangle.</returns>
        public abstract Rectangle getRect(int x0, int y0, int x1, int y1, object toBeNull);
		/// <summary>
		/// Cette methode permet de retourner un objet permettant la gestion d'un  point.
		/// </summary>
		/// <param name="x">La coordonné X.</param>
		/// <param name="y">La coordonné Y.</param>
        /// <returns>Retourne une nouvelle instance d'un point.</returns>
		public abstract Point getPoint(int x, int y);
		/// <summary>
		/// Cette methode permet de retourner un objet permettant la gestion des couleurs.
		/// </summary>
		/// <param name="R">rouge (0 a 255).</param>
		/// <param name="G">vert (0 a 255).</param>
		/// <param name="B">bleu (0 a 255).</param>
        /// <returns>Retourne une nouvelle instance d'une couleur.</returns>
		public abstract Color getColor(byte R, byte G, byte B);
		/// <summary>
		/// Cette methode permet de nettoyer l'ecran.
		/// </summary>
		/// <param name="color">La couleur qui servira a remplir l'ecran.</param>
		public abstract void clear(Color color);
		/// <summary>
		/// Cette methode permet de dessiner une ligne.
		/// </summary>
		/// <param name="x1">La coordonné X du 1er point.</param>
		/// <param name="y1">La coordonné Y du 1er point.</param>
		/// <param name="x2">La coordonné X du second point.</param>
		/// <param name="y2">La coordonné Y du second point.</param>
		/// <param name="color">La couleur de la ligne.</param>
		public abstract void drawLine(int x1, int y1, int x2, int y2, Color color);
		/// <summary>
		/// Cette methode permet de dessiner une image.
		/// </summary>
		/// <param name="image">L'image à dessiner.</param>
		/// <param name="dX">La coordonné X de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="dY">La coordonné Y de départ (à la place du point superieur/gauche levé).</param>
		/// <param name="src">Les cordonnées de du pixel de (bitmap) gauche en haut a prendre en compte.</param>
		public abstract void drawImage(Image image, int dX, int dY, Rectangle src);
		/// <summary>
		/// Cette methode permet de dessiner une image.
		/// </summary>
		/// <param name="image">L'image à dessiner.</param>
		/// <param name="dX">La coordonné X de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="dY">La coordonné Y de départ  (à la place du point superieur/gauche levé).</param>
		public abstract void drawImage(Image image, int dX, int dY);
		/// <summary>
		/// Cette methode permet de dessiner une ligne horizontale.
		/// </summary>
		/// <param name="x">La coordonné X de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="y">La coordonné Y de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="color">La couleur de la ligne.</param>
		/// <param name="length">La longueur de la ligne.</param>
		public abstract void drawLineH(int x, int y, int length, Color color);
		/// <summary>
		/// Cette methode permet de dessiner un pixel.
		/// </summary>
		/// <param name="x">La coordonné X de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="y">La coordonné Y de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="color">La couleur du pixel à dessiner.</param>
		public abstract void drawPixel(int x, int y, Color color);
		/// <summary>
		/// efface ce qu'il y avait au centre et dessine la nouvelle image a un certain angle.
		/// </summary>
		/// <param name="image">L'image a dessiner.</param>
		/// <param name="x">La coordonné X de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="y">La coordonné Y de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="angle">L'angle en radiant.</param>
		public abstract void drawImageRotated(Image image, int dX, int dY, double angle);
		/// <summary>
		/// permet de dessiner un chiffre.
		/// </summary>
		/// <param name="number">Le nombre a ecrire (durée).</param>
		/// <param name="X">La coordonné X de départ  (un point de reference)</param>
		/// <param name="Y">La coordonné Y de départ  (un point de reference)</param>
		/// <param name="alignement">L'emplacement relatif.</param>
		/// <param name="numbers">L'image des chiffres a ecrire.</param>
		/// <param name="numbersRects">les pointeurs des differentes parties de l'image de reference (dans l'ordre normal, 0 à 9).</param>
		public void drawNumber(long number, int X, int Y, Alignement alignement, Image numbers, Rectangle[] numbersRects)
        {
            // Negative numbers draw nothing at all; zero is drawn as a single digit "0".
            if (number >= 0)
            {
                // Magnitude is the digit count: the smallest i with number / 10^i below one. For 0
                // through 9 it is 1, for 42 it is 2, and for 1000 it is 4. The loop has no upper
                // bound and stops at the first power of ten above the number.
                int magnitude = 1;
                for (int i = 1; ; ++i)
                    if ((int)(number / System.Math.Pow(10, i)) == 0)
                    {
                        magnitude = i;
                        break;
                    }
                // Each digit is assumed to take a fixed 14 pixel slot, whatever the width of
                // numbersRects. A three digit number is therefore 42 pixels wide for alignment.
                int width = 14 * magnitude;
                // The height comes from the glyph for 0, so all ten rectangles are expected to
                // share one height. numbersRects needs at least ten entries, indexed by digit
                // value.
                int height = numbersRects[0].height;
                // X and Y start as the reference point and are moved to the top left corner of the
                // text. topLeft and any unlisted value leave them as they are.
                switch (alignement)
                {
                    case Alignement.bottom:
                        Y -= height;
                        X -= width / 2;
                        break;

                    case Alignement.bottomLeft:
                        Y -= height;
                        break;

                    case Alignement.bottomRight:
                        Y -= height;
                        X -= width;
                        break;

                    case Alignement.center:
                        Y -= height / 2;
                        X -= width / 2;
                        break;

                    case Alignement.top:
                        X -= width / 2;
                        break;

                    case Alignement.topRight:
                        X -= width;
                        break;
                }
                // Digits go from the most significant (i = magnitude - 1) down to the units, with
                // j counting slots from the left. For 305, i = 2, 1, 0 picks 3, 0, 5 at X-1, X+13
                // and X+27. Each glyph is placed one pixel left of its 14 pixel slot.
                for (int i = magnitude - 1, j = 0; i >= 0; --i, ++j)
                    drawImage(numbers, X + j * 14 - 1, Y, numbersRects[(int)(number / System.Math.Pow(10, i) % 10)]);
            }
        }
		/// <summary>
		/// permet de dessiner la position.
		/// </summary>
		/// <param name="number">Le nombre a ecrire (le rang).</param>
		/// <param name="X">La coordonné X de départ  (un point de reference)</param>
		/// <param name="Y">La coordonné Y de départ  (un point de reference)</param>
		/// <param name="alignement">L'emplacement relatif.</param>
		/// <param name="numbers">L'image des chiffres a ecrire.</param>
		/// <param name="numbersRects">les pointeurs des differentes parties de l'image de reference (dans l'ordre normal, 0 à 9).</param>
		/// <param name="positions">l'image de l'indication de position (suivant <see cref="Position"/>.</param>
		/// <param name="positionsRects">les pointeurs des differentes parties de l'image de reference.</param>
		public void drawPosition(long number, int X, int Y, Alignement alignement, Image numbers, Rectangle[] numbersRects, Image positions, Rectangle[] positionsRects)
        {
            // As in drawNumber, a negative rank draws nothing.
            if (number >= 0)
            {
                // Digit count as in drawNumber: 7 gives 1 and 21 gives 2.
                int magnitude = 1;
                for (int i = 1; ; ++i)
                    if ((int)(number / System.Math.Pow(10, i)) == 0)
                    {
                        magnitude = i;
                        break;
                    }
                // Unlike drawNumber, the slot width here is the width of the 0 glyph rather than
                // 14. The suffix width is taken from positionsRects[0], so all suffix images
                // should be as wide as that one. With glyphs 10 wide and a suffix 16 wide, rank 12
                // measures 2*10+16 = 36.
                int width = numbersRects[0].width * magnitude + positionsRects[0].width;
                int height = numbersRects[0].height;
                // Moves the reference point to the top left of the digits and suffix together, the
                // same way as in drawNumber.
                switch (alignement)
                {
                    case Alignement.bottom:
                        Y -= height;
                        X -= width / 2;
                        break;

                    case Alignement.bottomLeft:
                        Y -= height;
                        break;

                    case Alignement.bottomRight:
                        Y -= height;
                        X -= width;
                        break;

                    case Alignement.center:
                        Y -= height / 2;
                        X -= width / 2;
                        break;

                    case Alignement.top:
                        X -= width / 2;
                        break;

                    case Alignement.topRight:
                        X -= width;
                        break;
                }
                // The digits are packed edge to edge with no offset, so the suffix can start
                // exactly after the last one.
                for (int i = magnitude - 1, j = 0; i >= 0; --i, ++j)
                    drawImage(numbers, X + j * numbersRects[0].width, Y, numbersRects[(int)(number / System.Math.Pow(10, i) % 10)]);

                Rectangle positionRet;
                // 11, 12 and 13 (and 111, 212 and so on) take the generic suffix, selector 0,
                // instead of st, nd or rd. Otherwise the last digit chooses: 1 gives 0, 2 gives 1,
                // 3 gives 2, and any other digit gives index 3. For example, 21 is "st", 112 is
                // "th" and 23 is "rd". positionsRects needs at least four entries, in the Position
                // order.
                switch (number % 100 >= 11 && number % 100 <= 13 ? 0 : (int)(number % 10))
                {
                    case 1: positionRet = positionsRects[0]; break;
                    case 2: positionRet = positionsRects[1]; break;
                    case 3: positionRet = positionsRects[2]; break;
                    default: positionRet = positionsRects[3]; break;
                }
                // The suffix sits right after the last digit, at magnitude slots from the aligned
                // X, and on the same top line as the digits.
                drawImage(positions, X + magnitude * numbersRects[0].width, Y, positionRet);
            }
        }
		/// <summary>
		/// The values match the positionsRects indices used by drawPosition.
		/// </summary>
		public enum Position : byte
        {
            st = 0,
            nd = 1,
            rd = 2,
            th = 3
        }
		/// <summary>
		/// Used by drawNumber and drawPosition to say which part of the text block lands on the
		/// reference point.
		/// </summary>
		public enum Alignement
        {
            center = 0,
            topLeft,
            topRight,
            bottomLeft,
            bottomRight,
            top,
            bottom
        }
		/// <summary>
		/// Cette methode permet d'initialiser l'environnement dans lequel on dessine.
		/// </summary>
		public abstract void beginDraw();
		/// <summary>
		/// Cette methode permet de terminer le dessin.
		/// </summary>
		public abstract void finishDraw();
		/// <summary>
		/// destructor.
		/// </summary>
		public abstract void dispose();
		/// <summary>
		/// Cette methode permet de definir la transparence (alpha) du dessin.
		/// </summary>
		public abstract void SetBlending(byte alpha);
		/// <summary>
		/// Cette methode permet d'agrandir l'image.
		/// </summary>
		/// <param name="x">La coordonné X de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="y">La coordonné Y de départ  (à la place du point superieur/gauche levé).</param>
		/// <param name="image">L'image à dessiner.</param>
		public abstract void drawImageStretched(int x, int y, Image image, int pixelFactor);
		/// <summary>
		/// Cette methode permet de basculer sur une image pour y dessiner dessus.
		/// </summary>
		/// <param name="image">L'image sur laquelle on va dessiner.</param>
		public abstract void SetRenderTarget(Image image);
	}
}

/*
 * A particle launched from a start point with a random angle and a random speed from 0 to 9. Its
 * position is computed afresh from the step count t under a constant pull g = 2. LoadImages must
 * run before either draw method.
 */
using System;
using SelvoLin;
using Image = SelvoLin.Displays.Base.Image;

namespace Balda_v1
{
	public class Particle
	{
		private const int g = 2;
		private int x0, y0, x, y;
		private static Image image1, image2;
		private double angle;
		private int speed;
		public int t;

		public Particle(int startX, int startY) {
			x = startX; y = startY; 
			x0 = startX; y0 = startY;
			angle = Utilities.random.NextDouble()*2*Math.PI;
			speed = Utilities.random.Next(10);
		}

		public void draw1(ref SelvoLin.Displays.Base gx) {
			gx.drawImageRotated(image1, x, y, 0);
		}
					  
		public void draw2(ref SelvoLin.Displays.Base gx) {
			gx.drawImageRotated(image2, x, y, angle);
		}

		/// <summary>
		/// With speed 4, angle 0 and t = 2, x becomes x0 + 8 and y becomes y0 − (0 − 4) = y0 + 4.
		/// The lookup tables from Utility.InitSinCosTable must be filled first.
		/// </summary>
		public void move() {
			x = (int)(x0 + speed*Utility.GetCos((float)angle)*t);
			y = (int)(y0 - (speed*-Utility.GetSin((float)angle)*t - g*Math.Pow(t, 2)/2));
			t++;
		}

		public static void LoadImages(SelvoLin.Displays.Base gx) {
			image1 = gx.loadImage("particle0.png", false);
			image2 = gx.loadImage("particle.png", false);
		}
	}
}

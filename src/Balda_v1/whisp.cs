/*
 * A wandering sprite that starts at a random point within 240×320 and moves at speed 2 through
 * Sprite.doTurn. It keeps three pictures; draw is empty, and drawAlpha255, drawAlpha64 and
 * drawAlpha32 draw pictures 0, 1 and 2.
 */
using System;
using SelvoLin;
using Image = SelvoLin.Displays.Base.Image;

namespace Balda_v1
{
	public class whisp : Sprite
	{
		private const double maxSteer = Math.PI/30;
		private Random rnd;
		private Image[] images;
		private int steeringFor;

		public whisp(SelvoLin.Displays.Base gx) {
			rnd = new Random();
			speed = 2;
			x = rnd.Next(0, 240);
			y = rnd.Next(0, 320);
			images = new SelvoLin.Displays.Base.Image[3];
			images[0] = gx.loadImage("whisp1.png", true);
			images[1] = gx.loadImage("whisp2.png", true);
			images[2] = gx.loadImage("whisp3.png", true);
		}

		/// <summary>
		/// After more than 50 turns without a change, each turn has a 1-in-10 chance of a new turn
		/// rate. The new rate has the opposite sign and a random size up to π/30. Because
		/// rotationSpeed starts at 0, the first change is positive, and it can come on the 52nd
		/// call at the earliest.
		/// </summary>
		public override void doTurn()
		{
			base.doTurn();
			if (steeringFor > 50 && Utilities.random.Next(10) == 0)
			{
				if (rotationSpeed>0)
					rotationSpeed = -1 * Utilities.random.NextDouble() * maxSteer;
				else
					rotationSpeed = Utilities.random.NextDouble() * maxSteer;
				steeringFor = 0;
			}
			steeringFor++;
		}

		public override void draw(ref SelvoLin.Displays.Base display) {
			
		}

		public void drawAlpha255(ref SelvoLin.Displays.Base display) {
			display.drawImageRotated(images[0], (int)x, (int)y, 0);
		}
					  
		public void drawAlpha64(ref SelvoLin.Displays.Base display) {
			display.drawImageRotated(images[1], (int)x, (int)y, 0);
		}

		public void drawAlpha32(ref SelvoLin.Displays.Base display) {
			display.drawImageRotated(images[2], (int)x, (int)y, 0);
		}
	}
}

/*
 * Wanders the same way as whisp, starting at a random point and moving at speed 2. It draws one
 * picture through draw.
 */
using System;
using SelvoLin;
using Image = SelvoLin.Displays.Base.Image;

namespace Balda_v1
{
	public class whispact : Sprite
	{
		private const double maxSteer = Math.PI/30;
		private Random rnd;
		private Image image;
		private int steeringFor;

		public whispact(SelvoLin.Displays.Base gx) {
			rnd = new Random();
			speed = 2;
			x = rnd.Next(0, 240);
			y = rnd.Next(0, 320);
			image = gx.loadImage("pinkparticle.gif", true);
		}

		/// <summary>
		/// After more than 50 turns, each turn has a 1-in-10 chance of flipping the sign of the
		/// turn rate, with a new size up to π/30.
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
			display.drawImageRotated(image, (int)x, (int)y, 0);
		}
	}
}

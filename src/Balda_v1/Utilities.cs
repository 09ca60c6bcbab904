/*
 * Provides whole-degree sine and cosine lookup tables, a bitmap loader that reads from the
 * program's folder, and a Sprite base that moves along its angle and wraps at the screen edges.
 */
using System;
using Balda_v1.Properties;
using SelvoLin;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace Balda_v1
{
	public class Utility
	{
		public static float[] SinusArray;
		public static float[] CosinusArray;

		/// <summary>
		/// Holds 361 entries, for 0 to 360 degrees, so index 360 is valid; this must run before
		/// GetSin or GetCos.
		/// </summary>
		public static void InitSinCosTable()
		{
			SinusArray = new float[361];
			CosinusArray = new float[361];
			for(int i=0;i<361;i++)
				SinusArray[i] = (float)Math.Sin(DegToRad(i));
			for(int i=0;i<361;i++)
				CosinusArray[i] = (float)Math.Cos(DegToRad(i));
		}

		/// <summary>
		/// The folder and the filename are joined with no separator, so the filename must start
		/// with one. Any failure returns a blank 240×320 bitmap.
		/// </summary>
		public static Bitmap LoadFromAppFolder(string filename) {
			try
			{
				string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

				using (FileStream fs = new FileStream(folder + filename, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					return new Bitmap(fs);
				}
			} 
			catch (Exception) 
			{
				return new Bitmap(240, 320);
			}
		}

		public static float RadToDeg(float radians)
		{
			return (float)Math.Round(radians*(180/Math.PI));
		}

		public static float DegToRad(float degrees)
		{
			return (float)(degrees*(2*Math.PI/360));
		}

		/// <summary>
		/// Rounds to the nearest degree and folds negatives into the range 0–360; for example, −π/2
		/// gives −90, then 270, and returns −1.
		/// </summary>
		public static float GetSin(float radians)
		{
			int degrees = (int)RadToDeg(radians);
			if(degrees < 0)
			{
				degrees = 360-Math.Abs(degrees);
			}
			while(degrees > 360)
			{
				degrees -= 360;
			}
			for(;degrees < -360;degrees+=360);
			if(degrees < 0)
			{
				degrees = 360-Math.Abs(degrees);
			}
			return SinusArray[degrees];
		}

		public static float GetCos(float radians)
		{
			int degrees = (int)RadToDeg(radians);
			if(degrees < 0)
			{
				degrees = 360-Math.Abs(degrees);
			}
			while(degrees > 360)
			{
				degrees -= 360;
			}
			for(;degrees < -360;degrees+=360);
			if(degrees < 0)
			{
				degrees = 360-Math.Abs(degrees);
			}
			return CosinusArray[degrees];
		}
	}

	public abstract class Sprite
	  {
		public double x;
		public double y;
		public double angle;
		public double speed;
		public double rotationSpeed;

		public abstract void draw(ref SelvoLin.Displays.Base display);
	   
		/// <summary>
		/// Moves by speed along angle, subtracting sine because screen y grows downward, then
		/// wraps. Since % keeps the sign, x = −3 on a 240-wide screen becomes 237.
		/// </summary>
		public virtual void doTurn () {
			x = (x + Utility.GetCos((float)angle)*speed)%Screen.PrimaryScreen.Bounds.Width;
			y = (y - Utility.GetSin((float)angle)*speed)%Screen.PrimaryScreen.Bounds.Height;
			if(x < 0)
				x += Screen.PrimaryScreen.Bounds.Width;
			if(y < 0)
				y += Screen.PrimaryScreen.Bounds.Height;
			angle+= rotationSpeed%(2*Math.PI);
		}

	}
}

/*
 * Computes eased tween values. Given elapsed time t, start value b, total change c and duration d,
 * each curve maps t/d onto a shape and returns b plus the matching share of c. Most curves return
 * b at t = 0 and b + c at t = d, while the Back and Elastic curves overshoot in between. The InOut
 * variants play the In shape over the first half of d and the Out shape over the second half. The
 * curves divide by d, so d must be nonzero.
 */
using UnityEngine;

namespace UnityEngine.UI.Tweens
{
	internal class TweenEasingHandler
	{
		public static float Apply(TweenEasing e, float t, float b, float c, float d)
		{
			switch (e)
			{
				// Swing uses the same formula as OutQuad.
				case TweenEasing.Swing:
					t /= d;
					return -c * t * (t - 2) + b;
				case TweenEasing.InQuad:
					t /= d;
					return c * t * t + b;
				case TweenEasing.OutQuad:
					t /= d;
					return -c * t * (t - 2) + b;
				// Rescales t to the range 0..2 over the duration, where values below 1 fall in the
				// accelerating half. Example: t = d/4 becomes 0.5, which returns b + c/8.
				case TweenEasing.InOutQuad:
					if ((t = t / (d / 2)) < 1.0f)
						return c / 2 * t * t + b;
					t--;
					return -c / 2 * (t * (t - 2) - 1) + b;
				case TweenEasing.InCubic:
					t /= d;
					return c * t * t * t + b;
				case TweenEasing.OutCubic:
					t /= d;
					t--;
					return c * (t * t * t + 1) + b;
				case TweenEasing.InOutCubic:
					if ((t = t / (d / 2)) < 1.0f)
						return c / 2 * t * t * t + b;
					t -= 2;
					return c / 2 * (t * t * t + 2) + b;
				case TweenEasing.InQuart:
					t /= d;
					return c * t * t * t * t + b;
				case TweenEasing.OutQuart:
					t /= d;
					t--;
					return -c * (t * t * t * t - 1) + b;
				case TweenEasing.InOutQuart:
					if ((t = t / (d / 2)) < 1.0f)
						return c / 2 * t * t * t * t + b;
					t -= 2;
					return -c / 2 * (t * t * t * t - 2) + b;
				case TweenEasing.InQuint:
					t /= d;
					return c * t * t * t * t * t + b;
				case TweenEasing.OutQuint:
					t /= d;
					t--;
					return c * (t * t * t * t * t + 1) + b;
				case TweenEasing.InOutQuint:
					if ((t = t / (d / 2)) < 1.0f)
						return c / 2 * t * t * t * t * t + b;
					t -= 2;
					return c / 2 * (t * t * t * t * t + 2) + b;
				case TweenEasing.InSine:
					return -c * Mathf.Cos(t / d * (Mathf.PI / 2)) + c + b;
				case TweenEasing.OutSine:
					return c * Mathf.Sin(t / d * (Mathf.PI / 2)) + b;
				case TweenEasing.InOutSine:
					return -c / 2 * (Mathf.Cos(Mathf.PI * t / d) - 1) + b;
				case TweenEasing.InExpo:
					// At t = 0 the power term is about 0.001 rather than 0, so the endpoint is
					// returned exactly; OutExpo does the same at t = d.
					return (t == 0) ? b : c * Mathf.Pow(2, 10 * (t / d - 1)) + b;
				case TweenEasing.OutExpo:
					return (t == d) ? b + c : c * (-Mathf.Pow(2, -10 * t / d) + 1) + b;
				case TweenEasing.InOutExpo:
					if (t == 0)
						return b;
					if (t == d)
						return b + c;
					if ((t = t / (d / 2)) < 1)
						return c / 2 * Mathf.Pow(2, 10 * (t - 1)) + b;
					return c / 2 * (-Mathf.Pow(2, -10 * --t) + 2) + b;
				case TweenEasing.InCirc:
					t /= d;
					return -c * (Mathf.Sqrt(1 - t * t) - 1) + b;
				case TweenEasing.OutCirc:
					t /= d;
					t--;
					return c * Mathf.Sqrt(1 - t * t) + b;
				case TweenEasing.InOutCirc:
					if ((t = t / (d / 2)) < 1)
						return -c / 2 * (Mathf.Sqrt(1 - t * t) - 1) + b;
					t -= 2;
					return c / 2 * (Mathf.Sqrt(1 - t * t) + 1) + b;
				// s sets the overshoot, so a larger s dips further below b before the value rises.
				case TweenEasing.InBack:
					float s = 1.70158f;
					return c * (t /= d) * t * ((s + 1) * t - s) + b;
				case TweenEasing.OutBack:
					float s2 = 1.70158f;
					return c * ((t = t / d - 1) * t * ((s2 + 1) * t + s2) + 1) + b;
				case TweenEasing.InOutBack:
					float s3 = 1.70158f;
					if ((t = t / (d / 2)) < 1)
						return c / 2 * (t * t * (((s3 *= 1.525f) + 1) * t - s3)) + b;
					t -= 2;
					return c / 2 * (t * t * (((s3 *= 1.525f) + 1) * t + s3) + 2) + b;
				case TweenEasing.InBounce:
					// Runs OutBounce backwards in time and mirrors its value, so the result starts
					// at b and ends at b + c.
					return c - Apply(TweenEasing.OutBounce, d - t, 0, c, d) + b;
				case TweenEasing.OutBounce:
					// Four parabolic arcs split the time at 1/2.75, 2/2.75 and 2.5/2.75. The later
					// arcs dip to 0.75, 0.9375 and 0.984375 of c before returning to c.
					if ((t /= d) < (1 / 2.75f))
					{
						return c * (7.5625f * t * t) + b;
					}
					else if (t < (2 / 2.75f))
					{
						return c * (7.5625f * (t -= (1.5f / 2.75f)) * t + .75f) + b;
					}
					else if (t < (2.5f / 2.75f))
					{
						return c * (7.5625f * (t -= (2.25f / 2.75f)) * t + .9375f) + b;
					}
					else
					{
						return c * (7.5625f * (t -= (2.625f / 2.75f)) * t + .984375f) + b;
					}
				case TweenEasing.InOutBounce:
					// Each half plays the bounce at double speed and scaled by half, and the
					// second half is offset by c/2.
					if (t < d / 2f)
						return Apply(TweenEasing.InBounce, t * 2, 0, c, d) * .5f + b;
					else
						return Apply(TweenEasing.OutBounce, t * 2f - d, 0, c, d) * .5f + c * .5f + b;
				// The period p is 0.3 of d. Because the amplitude equals c, both branches give s =
				// p/4, since asin(1) is π/2. When c = 0, c/a is NaN, so s falls back to 0.
				case TweenEasing.InElastic:
					float s4 = 1.70158f;
					float p4 = 0;
					float a4 = c;
					if (t == 0)
						return b;
					if ((t /= d) == 1)
						return b + c;
					if (p4 == 0)
						p4 = d * 0.3f;
					if (a4 < Mathf.Abs(c))
					{
						a4 = c;
						s4 = p4 / 4;
					}
					else
						s4 = p4 / (2 * Mathf.PI) * Mathf.Asin(c / a4);
					if (float.IsNaN(s4))
						s4 = 0;
					// --t shifts t into −1..0, so 2^(10t) grows from near 0 to 1 and the
					// oscillation swells toward the end.
					return -(a4 * Mathf.Pow(2, 10 * --t) * Mathf.Sin((t * d - s4) * (2 * Mathf.PI) / p4)) + b;
				case TweenEasing.OutElastic:
					float s5 = 1.70158f;
					float p5 = 0;
					float a5 = c;
					if (t == 0)
						return b;
					if ((t /= d) == 1)
						return b + c;
					if (p5 == 0)
						p5 = d * 0.3f;
					if (a5 < Mathf.Abs(c))
					{
						a5 = c;
						s5 = p5 / 4;
					}
					else
						s5 = p5 / (2 * Mathf.PI) * Mathf.Asin(c / a5);
					if (float.IsNaN(s5))
						s5 = 0;
					return a5 * Mathf.Pow(2, -10 * t) * Mathf.Sin((t * d - s5) * (2 * Mathf.PI) / p5) + c + b;
				case TweenEasing.InOutElastic:
					float s6 = 1.70158f;
					float p6 = 0;
					float a6 = c;
					if (t == 0)
						return b;
					// t is rescaled to 0..2, so 2 marks the end, and the period here is 0.45 of d.
					if ((t /= d / 2) == 2)
						return b + c;
					if (p6 == 0)
						p6 = d * (0.3f * 1.5f);
					if (a6 < Mathf.Abs(c))
					{
						a6 = c;
						s6 = p6 / 4;
					}
					else
						s6 = p6 / (2 * Mathf.PI) * Mathf.Asin(c / a6);
					if (float.IsNaN(s6))
						s6 = 0;
					if (t < 1)
						return -.5f * (a6 * Mathf.Pow(2, 10 * --t) * Mathf.Sin((t * d - s6) * (2 * Mathf.PI) / p6)) + b;
					return a6 * Mathf.Pow(2, -10 * --t) * Mathf.Sin((t * d - s6) * (2 * Mathf.PI) / p6) * .5f + c + b;
				// Linear also handles any easing value not matched above.
				case TweenEasing.Linear:
				default:
					return c * t / d + b;

			}
		}
	}
}

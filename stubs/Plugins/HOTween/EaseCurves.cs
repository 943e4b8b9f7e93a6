// Stand-in for HOTween's ease equations: maps a 0..1 time to a 0..1 eased factor.
using System;

namespace Holoville.HOTween.Core
{
    internal static class EaseCurves
    {
        // The enum lists the families in threes (In, Out, InOut) after Linear.
        public static float Evaluate(EaseType type, float t, float overshootOrAmplitude, float period)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            int index = (int)type;
            if (type == EaseType.Linear || type == EaseType.AnimationCurve || index < 0 || index > (int)EaseType.EaseInOutBounce)
            {
                return t;
            }
            int family = (index - 1) / 3;
            int kind = (index - 1) % 3;
            Func<double, double> easeIn = EaseIn(family, overshootOrAmplitude, period);
            double x = t;
            double result;
            if (kind == 0)
            {
                result = easeIn(x);
            }
            else if (kind == 1)
            {
                result = 1.0 - easeIn(1.0 - x);
            }
            else
            {
                result = x < 0.5 ? easeIn(2.0 * x) / 2.0 : 1.0 - easeIn(2.0 - 2.0 * x) / 2.0;
            }
            return (float)result;
        }

        // Every Out and InOut ease here is built by mirroring the In curve.
        private static Func<double, double> EaseIn(int family, float overshootOrAmplitude, float period)
        {
            switch (family)
            {
                case 0:
                    return x => 1.0 - Math.Cos(x * Math.PI / 2.0);
                case 1:
                    return x => x * x;
                case 2:
                    return x => x * x * x;
                case 3:
                    return x => x * x * x * x;
                case 4:
                    return x => x * x * x * x * x;
                case 5:
                    return x => x <= 0.0 ? 0.0 : Math.Pow(2.0, 10.0 * (x - 1.0));
                case 6:
                    return x => 1.0 - Math.Sqrt(Math.Max(0.0, 1.0 - x * x));
                case 7:
                    return x => Elastic(x, overshootOrAmplitude, period);
                case 8:
                    double s = overshootOrAmplitude;
                    return x => x * x * ((s + 1.0) * x - s);
                default:
                    return x => 1.0 - BounceOut(1.0 - x);
            }
        }

        private static double Elastic(double x, float amplitude, float period)
        {
            if (x <= 0.0 || x >= 1.0)
            {
                return x <= 0.0 ? 0.0 : 1.0;
            }
            double p = period > 0f ? period : 0.3;
            double a = amplitude < 1f ? 1.0 : amplitude;
            double shift = p / (2.0 * Math.PI) * Math.Asin(1.0 / a);
            return -(a * Math.Pow(2.0, 10.0 * (x - 1.0)) * Math.Sin((x - 1.0 - shift) * 2.0 * Math.PI / p));
        }

        private static double BounceOut(double x)
        {
            const double n = 7.5625;
            const double d = 2.75;
            if (x < 1.0 / d)
            {
                return n * x * x;
            }
            if (x < 2.0 / d)
            {
                x -= 1.5 / d;
                return n * x * x + 0.75;
            }
            if (x < 2.5 / d)
            {
                x -= 2.25 / d;
                return n * x * x + 0.9375;
            }
            x -= 2.625 / d;
            return n * x * x + 0.984375;
        }
    }
}

// Stand-in for Pixelplacement's Tween library, which no registry serves: the tweens that the game's
// scripts start. Each waits its delay in game time, then moves its target's value from what it is
// then to the end value over the duration, linearly. EngineHost.Frame advances them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pixelplacement
{
    public static class Tween
    {
        public enum LoopType
        {
            None
        }

        sealed class Animation
        {
            public float attente, duree, ecoule;
            public Func<Action<float>> demarrer;
            public Action<float> appliquer;
        }

        static readonly List<Animation> enCours = new List<Animation>();

        /// <summary>
        /// Ease curve, loop, both callbacks and obeyTimescale are ignored in this stub: the value
        /// always moves linearly and no callback runs, whereas Pixelplacement's Tween applies the
        /// curve and calls the callbacks.
        /// </summary>
        public static void Color(Renderer target, UnityEngine.Color endValue, float duration, float delay, AnimationCurve easeCurve = null, LoopType loop = LoopType.None, Action startCallback = null, Action completeCallback = null, bool obeyTimescale = true)
        {
            Ajouter(duration, delay, () =>
            {
                UnityEngine.Color depart = target.color;
                return t => target.color = new UnityEngine.Color(Lerp(depart.r, endValue.r, t), Lerp(depart.g, endValue.g, t), Lerp(depart.b, endValue.b, t), Lerp(depart.a, endValue.a, t));
            });
        }

        public static void CanvasGroupAlpha(CanvasGroup target, float endValue, float duration, float delay, AnimationCurve easeCurve = null, LoopType loop = LoopType.None, Action startCallback = null, Action completeCallback = null, bool obeyTimescale = true)
        {
            Ajouter(duration, delay, () =>
            {
                float depart = target.alpha;
                return t => target.alpha = Lerp(depart, endValue, t);
            });
        }

        public static void Position(Transform target, Vector3 endValue, float duration, float delay, AnimationCurve easeCurve = null, LoopType loop = LoopType.None, Action startCallback = null, Action completeCallback = null, bool obeyTimescale = true)
        {
            Ajouter(duration, delay, () =>
            {
                Vector3 depart = target.position;
                return t => target.position = new Vector3(Lerp(depart.x, endValue.x, t), Lerp(depart.y, endValue.y, t), Lerp(depart.z, endValue.z, t));
            });
        }

        static float Lerp(float a, float b, float t) => a + (b - a) * t;

        static void Ajouter(float duree, float attente, Func<Action<float>> demarrer)
        {
            enCours.Add(new Animation { duree = duree, attente = attente, demarrer = demarrer });
        }

        internal static void Avancer(float secondes)
        {
            foreach (Animation a in enCours.ToList())
            {
                a.ecoule += secondes;
                if (a.ecoule < a.attente)
                {
                    continue;
                }
                a.appliquer ??= a.demarrer();
                float t = a.duree <= 0 ? 1 : Math.Min(1, (a.ecoule - a.attente) / a.duree);
                a.appliquer(t);
                if (t >= 1)
                {
                    enCours.Remove(a);
                }
            }
        }

        internal static void Vider() => enCours.Clear();
    }
}

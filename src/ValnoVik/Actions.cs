/*
 * Small internal contracts for initialization, a settable color, and extinguishing with a
 * read-only extinguished state.
 */
using UnityEngine;

namespace ValnoVik
{
    internal interface IInizializable
    {
        void Init();
    }

    internal interface IColor
    {
        Color colorObject { get; set; }
    }

    internal interface IExtinguishable
    {
        bool isExtinguished { get; }
        void Extinguish();
    }
}

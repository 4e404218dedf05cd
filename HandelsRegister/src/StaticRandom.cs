/*
 * One process-wide Random, created once when the class is first initialized and shared by every
 * caller.
 */
using System;

namespace HandelsRegister
{
    public static class StaticRandom
    {
        public static readonly Random SharedRandom = new Random();
    }
}

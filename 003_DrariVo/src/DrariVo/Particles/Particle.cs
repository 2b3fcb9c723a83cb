/*
 * A plain data holder for one particle: its birth and death times, size, location, velocity, and
 * start and end colors, all public mutable fields.
 */
namespace DrariVo.Particles
{
    using System;
    internal class Particle
    {

        public DateTime BirthTime;

        public double Size;

        public System.Windows.Media.Color StartColor;

        public DateTime DeathTime;

        public System.Windows.Point Location;

        public System.Windows.Media.Color EndColor;

        public System.Windows.Vector Velocity;
    }
}

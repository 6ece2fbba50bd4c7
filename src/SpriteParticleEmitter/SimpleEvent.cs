/*
 * Delegate type for callbacks that take no arguments and return nothing.
 */
namespace SpriteParticleEmitter
{
    public delegate void SimpleEvent ();
}

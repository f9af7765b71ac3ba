/// <summary>
/// Effect kinds from Vulcan to LaserImpulse, numbered from zero.
/// </summary>
public enum F3DFXType
{
    Vulcan = 0,
    SoloGun,
    Sniper,
    ShotGun,
    Seeker,
    RailGun,
    PlasmaGun,
    PlasmaBeam,
    PlasmaBeamHeavy,
    LightningGun,
    FlameRed,
    LaserImpulse
}

/// <summary>
/// Base definition for sub-panels that supplies defaults: every lifecycle hook does nothing, the
/// panel falls under gravity, can be matched and switched, and is not solid, so subclasses override
/// only what they change.
/// </summary>
public abstract class ASubPanelTemplate : SubPanelDefinition {
    protected ASubPanelTemplate() {
    }
    /// <summary>
    /// Plays the panel's effects before lowering durability by one, and always reports the hit as
    /// taken.
    /// </summary>
    public override bool gotHit(SubBoardPanel sbp) {
            playAudioVisuals(sbp);
            sbp.durability--;
            return true;
    }
    public override void onGameStart(SubBoardPanel sbp) {
    }
    public override void onPanelCreate(SubBoardPanel sbp) {
    }
    public override void onPanelDestroy(SubBoardPanel sbp) {
    }
    public override void onPlayerMove(SubBoardPanel sbp) {
    }
    public override void onBoardStabilize(SubBoardPanel sbp) {
    }
    public override bool allowsGravity(SubBoardPanel sbp) {
            return true;
    }
    public override bool isMatchable(SubBoardPanel sbp) {
            return true;
    }
    public override bool isSwitchable(SubBoardPanel sbp) {
            return true;
    }
    public override bool isSolid(SubBoardPanel sbp) {
            return false;
    }
    public override void playAudioVisuals(SubBoardPanel sbp) {
    }
}

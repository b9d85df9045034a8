public enum TipoUso
{
    Todos, Pvp, Pve
}

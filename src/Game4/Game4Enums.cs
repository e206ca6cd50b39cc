// Seat mode, bet action and chip kind of the Texas poker (Game4) table.
public enum PlayerMode
{
    enPlayerMode_Game,
    enPlayerMode_Watch
}

public enum FlowerStatus
{
}

public enum ChipStatus
{
    FOLD
}

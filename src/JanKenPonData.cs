/// <summary>
/// Defines the three hands plus UNKNOWN and decides a round. isWin returns 0 when both hands match,
/// 1 when the player's hand beats the enemy's, and -1 otherwise: BATU beats GUNTING, GUNTING beats
/// KERTAS and KERTAS beats BATU. An UNKNOWN on either side against a different hand gives -1. DATA
/// holds one entry per enum value, in order.
/// </summary>
public class JanKenPonData
{
    public enum JANKENPON
    {
        UNKNOWN, BATU, GUNTING, KERTAS
    }

    public static JanKenPonData[] DATA = new JanKenPonData[]
    {
        new JanKenPonData(JANKENPON.UNKNOWN),
        new JanKenPonData(JANKENPON.BATU),
        new JanKenPonData(JANKENPON.GUNTING),
        new JanKenPonData(JANKENPON.KERTAS),
    };

    public JANKENPON type;

    public JanKenPonData(JANKENPON ty)
    {
        type = ty;
    }

    public static int isWin(JANKENPON player, JANKENPON enemy)
    {
        if (player == enemy)
            return 0;

        switch (player)
        {
            case JANKENPON.BATU:
                if (enemy == JANKENPON.GUNTING)
                    return 1;
                else
                    return -1;
            case JANKENPON.GUNTING:
                if (enemy == JANKENPON.KERTAS)
                    return 1;
                else
                    return -1;
            case JANKENPON.KERTAS:
                if (enemy == JANKENPON.BATU)
                    return 1;
                else
                    return -1;
        }

        return -1;
    }
}

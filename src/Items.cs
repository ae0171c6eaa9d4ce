using UnityEngine;

public class Items : MonoBehaviour {
    public static Items Instance;

    /// <summary>
    /// Diary entries count from 0, unlike gameItems.
    /// </summary>
    public enum diaryItems
    {
        instruction0,//инструкция
        instruction1,//древн
        instruction2,
        instruction3,
        instruction4,
        
        
    };

    //id items in array
    public enum gameItems
    {


        /// <summary>
        /// Values start at 1 because 0 marks a free cell.
        /// </summary>
        key1 = 1,//ключ от двери кабинета #1 с компа

        noj1,//нож



        //skuca
        detal2,//1й винт
            detal3,//2й винт

            otvertka,//отвертка

            key2,//ключ 2й

            antena,//антенна

            batareyka,//батарейка

            richagDoor2,//тяжелый рычаг от двери2

            //stena med
        krujkaPust,

            krujkaPoln,//кружка полная

            key3,//ключ 3й

            //stena tryba
            gaechniuKluch,//гаечный ключ

            kran,//кран задвижка

            kulon1,//кулон

            kulon2,//второй кулон

            detKrug,//круг

            detTreug,//треганольник

            detKvadrat,//квадрат

            detZvezda,//звезда

            //stena kosti
            kirka,//кирка

            fomka,//фомка





            skull,//череп

                 arrow,//стрела

                key4,//ключ от сейфа

    };




    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;
    }
}

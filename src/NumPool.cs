/*
 * Reuses disabled Num labels, creating and parenting a new one from NumObj only when none is free,
 * and shows the value 1.5 units above the given position at the pool's own z.
 */
using UnityEngine;
using System.Collections.Generic;

public class NumPool : MonoBehaviour
{
    public GameObject NumObj;

    public List<Num> Num_Pool;

    public void GetNum(int _Value,Vector3 _Pos)
    {
        Num num = null;

        _Pos = new Vector3(_Pos.x, _Pos.y +1.5f, transform.position.z);

        for (int i = 0; i < Num_Pool.Count; i++)
        {
            // There is no break, so the last free label in the list is the one reused.
            if (!Num_Pool[i].enabled)
            {
                num = Num_Pool[i];
            }
        }

        if(num == null)
        {
            GameObject _obj = Instantiate(NumObj, transform.position, Quaternion.identity) as GameObject;
            _obj.transform.SetParent(this.transform);
            _obj.transform.localScale = Vector3.one;
            num = _obj.GetComponent<Num>();

            Num_Pool.Add(num);
        }

        num.SetValue(_Value, _Pos);
    }
}

//新开启建筑 (顺序同 WeakGuide.strBuilding)
public enum eBuildingName
{
    /// <summary>
    /// Values count up from zero in this order, so reordering renumbers them.
    /// </summary>
    eChengMeng,
    eSBF_FM,
    eDJT_ZW,
    eGD_BZ,
    eSBF_QH,
    eDTJ_LH,
    eLT,
    eDJT_PY,
    eYZ,
    eYST_HC,
    eSBF_ZC,
    eZCS,
    eDJT_CC
}

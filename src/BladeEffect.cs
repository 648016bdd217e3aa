/*
 * Turns a held mouse or single-touch drag into fading slash trails and breaks the game items the
 * trail passes over. Each row of PointArray holds one stroke. Its points are spaced
 * LinePointDistance apart, and each has a frame count in PointLife that RunTheTime lowers every
 * frame, so the trail fades from its oldest end. A turn sharper than LineMaxAngle starts the next
 * row, cycling through the rows in a ring. Each stored point raycasts into the scene and breaks an
 * Item depending on its layer, its tag and the active blade power. ResetPointToLineRander then
 * copies each row into two LineRenderers, which it finds by name.
 */
using UnityEngine;

public class BladeEffect : MonoBehaviour {
    public Material BladeMaterial;
    public Material BladeMaterial_H;
    public int LinePointMax = 500;
    public int LinePointNumMax = 10;
    /// <summary>
    /// Indexed [row, slot]; (-1,-1) marks an empty slot, and rows fill from slot 0 with no gaps, so
    /// the first empty slot ends the stroke.
    /// </summary>
    Vector2[,] PointArray;
    /// <summary>
    /// Frames left for each point; set to BladeTime when the point is added and lowered by
    /// RunTheTime, where 0 means faded.
    /// </summary>
    int[,] PointLife;
    /// <summary>
    /// World-space gap between stored points; a longer drag within one frame is filled with evenly
    /// spaced points along it.
    /// </summary>
    public float LinePointDistance = 4;
    public int BladeTime = 5;
    public float MaxWidth = 2;
    /// <summary>
    /// In degrees, converted to radians in Start; the turn angle is folded to at most π, so the
    /// default 360 never starts a new row.
    /// </summary>
    public float LineMaxAngle = 360;
    float LineMaxAngle_J;
    /// <summary>
    /// Row currently drawn into; it wraps back to 0 after LinePointNumMax - 1.
    /// </summary>
    int cur_LineBladeIndex = 0;
    public BladeProperty BladePow = BladeProperty.BLADE_NOMAL;
    /// <summary>
    /// Light charges left; set to 3 by a "Light" item, and each break that only the light power
    /// allows uses one.
    /// </summary>
    public int BladePowCount = 0;
    /// <summary>
    /// Seconds of dao power left, set to 10 by a "Box_dao" item and counted down in Update.
    /// </summary>
    public float BladePowTime = 0;
    /// <summary>
    /// Collider instance ID from the previous unmasked hit, reset to 0 on each press; hitting the
    /// same collider again skips that point's other checks.
    /// </summary>
    public int curBladeItemID = 0;
        public enum BladeProperty
        {        
            BLADE_NOMAL = 0,
            BLADE_LIGHT = 1,
            BLADE_DAO = 2
        }
	// Use this for initialization
    void Start()
    {
        initPointArray();
        initLineRander();
        // Radians are needed because getDirection returns angles in radians.
        LineMaxAngle_J = LineMaxAngle * Mathf.PI / 180;
    }

    // Update is called once per frame
    void Update()
    {
        // With more than one touch the whole frame is skipped, so no points are added, none fade
        // and the power timer stops.
        int Touches = Input.touchCount;
        if (Touches > 1)
        {
            return;
        }
        if (BladePowTime > 0)
        {
          
            // Uses deltaTime, so the timer stops while GameData.setIsPause has set timeScale to 0.
            BladePowTime -= Time.deltaTime;
            if (BladePowTime < 0)
            {
                // Clamped at zero so that the check above stops running after the power has ended.
                BladePowTime = 0;
                // Only the dao power ends here; a light power taken meanwhile keeps its breaks.
                if (BladePow == BladeProperty.BLADE_DAO)
                {
                    BladePow = BladeProperty.BLADE_NOMAL;
                }
            }
          
        }
            if (Input.GetMouseButtonUp(0))
            {
            }

            if (Input.GetMouseButtonDown(0))
            {
            }
            getMousePoint();
    }
    //初始化数据点
    void initPointArray()
    {
        // Both sizes are read from the public fields once, here; the loops elsewhere read the same
        // fields, so those fields must not change after Start.
        PointArray = new Vector2[LinePointNumMax, LinePointMax];
        PointLife = new int[LinePointNumMax, LinePointMax];
        for (int j = 0; j < LinePointNumMax; j++)
        {
            for (int i = 0; i < LinePointMax; i++)
            {
                PointArray[j,i] = new Vector2(-1, -1);
                PointLife[j,i] = 0;
            }
        }
    }
    /// <summary>
    /// Empties one row and hides its renderers; the LineRander objects for Index must already
    /// exist, which initLineRander ensures.
    /// </summary>
    void resetPointArray(int Index)
    {
        for (int i = 0; i < LinePointMax; i++)
        {
            PointArray[Index, i].x = -1;
            PointArray[Index, i].y = -1;
            PointLife[Index, i] = 0;
        }
        ClearLineRander(Index);
    }
    void getMousePoint()
    {
        // A press starts a fresh stroke in the current row and forgets the previous item hit.
        if (Input.GetMouseButtonDown(0))
        {
            resetPointArray(cur_LineBladeIndex);
            curBladeItemID = 0;
        }
        if (Input.GetMouseButton(0))
        {
            
                //获取鼠标位置
                Vector2 mousePos = camera.ScreenToWorldPoint(Input.mousePosition);
                // Returns (-1,-1) when the row is empty, so the first point is stored exactly at
                // the mouse.
                Vector2 lastPoint = getLastArrayPoint();//上一个点
                //当前Array为空可放入任意数
                if (lastPoint.x == -1 && lastPoint.y == -1)
                {
                    addPointArray(mousePos);
                }
                else
                {
                    Vector2 thisPoint;//当前点
                    float mouseDistance = getDistance(lastPoint, mousePos);
                    float mouseDir = getDirection(lastPoint, mousePos);
                    float nextDir = getArrayPointDirection();
                    // Example: nextDir 0.1 and mouseDir 6.2 differ by 6.1 > π, which is folded to
                    // 2π - 6.1 ≈ 0.18, a small turn across the 0 angle.
                    float turnAngle = Mathf.Abs(nextDir - mouseDir);//修正角度
                    if (turnAngle > Mathf.PI)
                    {
                        turnAngle = 2 * Mathf.PI - turnAngle;
                    }
                    // nextDir is -1 while the row has fewer than two points, so a stroke cannot
                    // break before it has a direction.
                    if (turnAngle > LineMaxAngle_J && nextDir != -1)
                    {
                        // Moves to the next row in the ring, clearing whatever that row held, and
                        // seeds it with the mouse point. The return skips the fill loop, but the
                        // renderers and aging still run this frame.
                        cur_LineBladeIndex++;
                        if (cur_LineBladeIndex == LinePointNumMax)
                        {
                            cur_LineBladeIndex = 0;
                        }
                        resetPointArray(cur_LineBladeIndex);
                        addPointArray(mousePos);
                        ResetPointToLineRander();
                        RunTheTime();
                        return;
                    }

                    // Example: last point (0,0), mouse (10,0), spacing 4 adds (4,0) and (8,0). The
                    // remaining 2 waits for a later frame, and the mouse point itself is not
                    // stored. mouseDir stays the one from the first lastPoint.
                    while (mouseDistance > LinePointDistance && mouseDir != -1)
                    {
                        lastPoint = getLastArrayPoint();
                        thisPoint = getDirNextPoint(lastPoint, mouseDir, LinePointDistance);
                        // If the add fails (paused or row full), the distance still shrinks, so
                        // the loop always ends.
                        addPointArray(thisPoint);
                        mouseDistance = mouseDistance - LinePointDistance;
                    }
                }
            
        }
        // Runs every frame even with the button up, so trails keep fading after release.
        ResetPointToLineRander();
        RunTheTime();
    }
    void debugPointArray()
    {
        // Draws yellow editor debug lines between neighbouring filled points of the current row.
        for (int i = 0; i < LinePointMax - 1; i++)
        {
            Vector2 Point = PointArray[cur_LineBladeIndex, i];
            Vector2 Point2 = PointArray[cur_LineBladeIndex, i + 1];
            if (Point2.x != -1 && Point2.y != -1)
            {
                Debug.DrawLine(Point, Point2, Color.yellow);
            }

        }
    }
    //最后一个点的位置
    int getPointArrayIndex()
    {
        // Returns the index of the last filled slot: -1 for an empty row, LinePointMax - 1 for a
        // full one.
        int i = 0;
        for (; i < LinePointMax; i++)
        {
            Vector2 Point = PointArray[cur_LineBladeIndex, i];
            if (Point.x == -1 && Point.y == -1)
            {
                return i - 1;
            }
        }
        return i - 1;
    }

    //按顺序放入Array数组中和LifePointMax次数
    bool addPointArray(Vector2 v2)
    {

        // While paused or while the shop or hint is open, nothing is stored or hit, and false is
        // returned.
        bool isPause = GameData.getIsPause();
        if (isPause || GameData.getIsShopOpen() || GameData.getIsHintOpen())
        {
            return false;//暂停时不允许划线
        }

        // Stores into the first empty slot; if the row is full the loop ends and false drops the
        // point.
        int i = 0;
        for (i = 0; i < LinePointMax; i++)
        {
            Vector2 Point = PointArray[cur_LineBladeIndex, i];
            if (Point.x == -1 && Point.y == -1)
            {
                
                 PointArray[cur_LineBladeIndex, i] = v2;
                PointLife[cur_LineBladeIndex, i] = BladeTime;

                //如果此时鼠标下有点东西就烧掉
                int layerMask = 256;
                RaycastHit h;
                // Projects through this object's camera, then casts from Camera.main, so both
                // cameras must frame the scene the same way.
                Vector2 vPointPosition = camera.WorldToScreenPoint(v2);
                Ray ray = Camera.main.ScreenPointToRay(vPointPosition);
                // The unmasked ray takes the first collider in the way. A frozen Item breaks here
                // whatever its layer. A repeat of the previous collider returns before the layer
                // checks, so a collider is processed once while the stroke stays on it.
                if(Physics.Raycast(ray,out h,1000))
                {
                    Item item = h.collider.GetComponent<Item>();
                    if(curBladeItemID == h.collider.GetInstanceID())
                    {
                        return true;
                    }
                    curBladeItemID = h.collider.GetInstanceID();
                    if(item!=null && item.isFreeze)
                    {
                        item.RunBreak();
                    }
                }
                // Uses the fixed mask 256. Any Item hit breaks, and its tag can grant a power:
                // "Light" sets three charges, "Box_dao" sets ten seconds.
                if (Physics.Raycast(ray, out h, 1000, layerMask))
                {
                    Debug.Log(h.collider.name + " hit = " + h.collider.GetInstanceID());
                    Item item = h.collider.GetComponent<Item>();
                    if (item != null)
                    {
                        item.RunBreak();
                        if (h.collider.gameObject.tag == "Light")
                        {
                            BladePow = BladeProperty.BLADE_LIGHT;
                            BladePowCount = 3;
                        }
                        if (h.collider.gameObject.tag == "Box_dao")
                        {
                            BladePow = BladeProperty.BLADE_DAO;
                            BladePowTime = 10;
                        }
                    }
                    //CrossCollider特殊处理
                    if (h.collider.name == "CrossCollider")
                    {
                        // A collider named CrossCollider also breaks the Item on its parent.
                        GameObject parent = h.collider.gameObject.transform.parent.gameObject;
                        Item item2 = parent.GetComponent<Item>();
                        if (item2 != null)
                        {
                            item2.RunBreak();
                        }
                    }
                }
                // Light-breakable items always break when frozen; otherwise they need the light
                // power, or they get RunNotBreak.
                if (Physics.Raycast(ray, out h, 1000, 1 << LayerMask.NameToLayer("CanLightBreakItem")))
                {
                    Item item = h.collider.GetComponent<Item>();
                    if (item.isFreeze)
                    {
                        item.RunBreak();
                    }
                    else if (BladePow == BladeProperty.BLADE_LIGHT)
                    {
                        item.RunBreak();
                        GameObject lightingBox = GameObject.Find("BoxLighting_ani");
                        if (lightingBox != null)
                        {
                            // Removes one charge icon: with count 3 it destroys child 2, then 1,
                            // then 0, matching the count before it is lowered.
                            Destroy(lightingBox.transform.GetChild(BladePowCount - 1).gameObject);
                        }
                        BladePowCount--;
                        if (BladePowCount == 0)
                        {
                            BladePow = BladeProperty.BLADE_NOMAL;
                        }
                    }
                    else
                    {
                        item.RunNotBreak();
                    }
                }
                // Same rule for dao-breakable items, but the dao power is not used up here; only
                // its timer in Update ends it.
                if (Physics.Raycast(ray, out h, 1000, 1 << LayerMask.NameToLayer("CanDaoBreakItem")))
                {
                    Item item = h.collider.GetComponent<Item>();
                    if (item.isFreeze)
                    {
                        item.RunBreak();
                    }
                    else if (BladePow == BladeProperty.BLADE_DAO)
                    {
                        item.RunBreak();
                    }
                    else
                    {
                        item.RunNotBreak();
                    }
                }
                    // True means the point was stored, whatever the rays hit.
                    return true;
            }
        }
            
        return false;

    }
    //返回最后一个点
    Vector2 getLastArrayPoint()
    {
        // Scans from slot 0 and stops at the first empty slot, returning the point before it, or
        // (-1,-1) if slot 0 is empty.
        Vector2 v2 = new Vector2(-1, -1);
        for (int i = 0; i < LinePointMax; i++)
        {
            if (PointArray[cur_LineBladeIndex, i].x != -1 || PointArray[cur_LineBladeIndex, i].y != -1)
            {
                v2 = PointArray[cur_LineBladeIndex, i];
            }
            else
            {
                return v2;
            }
        }
        return v2;
    }

    /// <summary>
    /// Counts filled slots with life left in any row; unlike the other scans it does not stop at
    /// the first empty slot.
    /// </summary>
    int getNum_LifePoint(int curIndex)
    {
        int cn = 0;
        for (int i = 0; i < LinePointMax; i++)
        {
            if ((PointArray[curIndex, i].x != -1 || PointArray[curIndex, i].y != -1) && PointLife[curIndex,i] != 0)
            {
                cn++;
            }
        }
        return cn;
    }

    //返回最后一个点的方向
    float getArrayPointDirection()
    {
        // Direction of the row's last segment, from the second-last point to the last, or -1 with
        // fewer than two points.
        float dir = -1;
        int lastIndex = -1;
        for (int i = 0; i < LinePointMax; i++)
        {
            if (PointArray[cur_LineBladeIndex, i].x != -1 || PointArray[cur_LineBladeIndex, i].y != -1)
            {
                lastIndex = i;
            }
            else
            {
                break;
            }
        }
        if (lastIndex >= 1)
        {
            dir = getDirection(PointArray[cur_LineBladeIndex, lastIndex - 1], PointArray[cur_LineBladeIndex, lastIndex]);
        }
        return dir;
    }
    //两点间的方向/和标准圆方向一致
    float getDirection(Vector2 start, Vector2 end)
    {
        // Returns radians in [0, 2π), so -1 can only mean two identical points. Axis directions
        // are handled first to avoid dividing by zero.
        float dir;//弧度的方向
        float x = end.x - start.x;
        float y = end.y - start.y;
        if (x == 0 && y == 0)
        {
            return -1;
        }
        if (x == 0 && y > 0)//正北
        {
            dir = Mathf.PI / 2;
            return dir;
        }
        if (x == 0 && y < 0)//正南
        {
            dir = 3 * Mathf.PI / 2;
            return dir;
        }
        if (x > 0 && y == 0)//正东
        {
            dir = 0;
            return dir;
        }
        if (x < 0 && y == 0)//正西
        {
            dir = Mathf.PI;
            return dir;
        }
        float k = y / x;
        // Atan covers only (-π/2, π/2), so quadrants are corrected below: (0,0)→(-1,-1) gives
        // atan(1) = π/4, plus π = 5π/4.
        dir = Mathf.Atan(k);
        if (y > 0 && x < 0)
        {
            dir = Mathf.PI + dir;
        }
        if (x < 0 && y < 0)
        {
            dir = Mathf.PI + dir;
        }
        if (y < 0 && x > 0)
        {
            dir = 2 * Mathf.PI + dir;
        }
        return dir;
    }
    //两点间的距离
    float getDistance(Vector2 start, Vector2 end)
    {
        float x = Mathf.Abs(start.x - end.x);
        float y = Mathf.Abs(start.y - end.y);
        float dis = Mathf.Sqrt(x * x + y * y);
        return dis;
    }
    //计算某方向和距离的另一个点
    Vector2 getDirNextPoint(Vector2 start, float dir, float dis)
    {
        // The inverse of getDirection: steps dis along angle dir, where 0 points to +x and π/2 to
        // +y.
        Vector2 end;
        float x = dis * Mathf.Cos(dir);
        float y = dis * Mathf.Sin(dir);
        end = new Vector2(start.x + x, start.y + y);
        return end;
    }
    //每画一个点减少一帧寿命
    void RunTheTime()
    {
        // Ages every row, not just the current one, and clears a row once it is spent.
        bool bIsClear = true;
        for (int j = 0; j < LinePointNumMax; j++)
        {
            bIsClear = true;
        // Live count minus one, taken before this frame's decrements.
        int cn = getNum_LifePoint(j) - 1;
        if (cn < 2)
        {
        }
        for (int i = 0; i < LinePointMax; i++)
        {
            if (PointLife[j,i] > 0)
            {
                PointLife[j,i]--;
                // bIsClear ends true if the row had no live point, or if the last live slot
                // scanned reached 0 this frame while fewer than three points were live.
                bIsClear = false;
                if (PointLife[j,i] == 0)
                {
                    if (cn < 2)
                    {
                        bIsClear = true;
                    }
                }
            }
        }
            if(bIsClear)
            {
                resetPointArray(j);
            }
        
        }
    }
    //Line上的点同步更改
    void ResetPointToLineRander()
    {
        // For each row with at least four live points, Line gets all live points but the last,
        // tapering from 0 up to MaxWidth. LineH gets a two-vertex tip that narrows from MaxWidth
        // to 0. Rows with fewer live points are skipped.
        int num = 0;
        int curIndex = 0;
        int cn = 0;
        float nextDir = 0;
        for (int j = 0; j < LinePointNumMax; j++)
        {
        
        num = getNum_LifePoint(j) - 1;
        if(num <= 2)
        {
            continue;
        }
        // A row's renderer objects are recreated here if no object with that name is found,
        // matching initLineRander.
        if (GameObject.Find("LineRander_" + j) == null)
        {
            GameObject obj = new GameObject("LineRander_" + j);
            LineRenderer newLine = obj.AddComponent<LineRenderer>();//画横线

            Color R1 = new Color(249.0f / 255.0f, 142.0f / 255.0f, 5.0f / 255.0f, 255.0f / 255.0f);
            Color R2 = new Color(227.0f / 255.0f, 11.0f / 255.0f, 24.0f / 255.0f, 255.0f / 255.0f);
            newLine.SetColors(R1, R2);
            if (BladeMaterial != null)
            {
                newLine.material = BladeMaterial;
            }
        }
        if (GameObject.Find("LineRanderH_" +j) == null)
        {
            GameObject objH = new GameObject("LineRanderH_" +j);
            LineRenderer newLineH = objH.AddComponent<LineRenderer>();//画竖线
            if (BladeMaterial != null)
            {
                newLineH.material = BladeMaterial_H;
                Color R2 = new Color(227.0f / 255.0f, 11.0f / 255.0f, 24.0f / 255.0f, 255.0f / 255.0f);
                newLineH.SetColors(R2, R2);
            }
        }
        // Looked up by name across the scene, so any other object with the same name would be used
        // instead.
        LineRenderer Line = GameObject.Find("LineRander_" + j).GetComponent<LineRenderer>();
        LineRenderer LineH = GameObject.Find("LineRanderH_" + j).GetComponent<LineRenderer>();
        curIndex = 0;
        Line.SetVertexCount(num);
        LineH.SetVertexCount(2);
        Line.SetWidth(0, MaxWidth);
        LineH.SetWidth(MaxWidth, 0);
        // Short trails of at most four Line vertices are drawn at half width.
        if (num <= 4)
        {
            Line.SetWidth(0, MaxWidth/2);
            LineH.SetWidth(MaxWidth/2, 0);
        }
        for (int i = 0; i < LinePointMax; i++)
        {
            if (PointLife[j, i] != 0)
            {
                if (curIndex < num)
                {
                    Line.SetPosition(curIndex, new Vector3(PointArray[j,i].x, PointArray[j,i].y, -5));
                    // The direction is taken only from slot 2 on and only for vertices Line uses,
                    // so the final live point reuses the previous segment's direction.
                    if (i > 1)
                    {
                        nextDir = getDirection(PointArray[j,i - 1], PointArray[j,i]);
                    }

                }
                if (curIndex >= num-1)
                {
                    //取不到PointLife == 0的位置的下一个
                    //如果取倒数第三个位置再计算出下一个位置
                    Vector2 v2 = getDirNextPoint(PointArray[j,i - 1], nextDir, LinePointDistance);
                    // Example: live slots 3 to 7 give num 4, so Line uses slots 3 to 6. LineH[0]
                    // is slot 5 stepped along 5→6, and LineH[1] is slot 6 stepped the same way,
                    // extending the trail one spacing past slot 6.
                    LineH.SetPosition(curIndex - (num - 1), new Vector3(v2.x, v2.y, -5));
                }
                curIndex++;
            }
        }
        }
    }
    //清除Line
    void ClearLineRander(int Index)
    {
        // Setting the vertex counts to 0 hides both renderers without destroying them, so later
        // frames can reuse them.
        LineRenderer Line = GameObject.Find("LineRander_" + Index).GetComponent<LineRenderer>();
        LineRenderer LineH = GameObject.Find("LineRanderH_" + Index).GetComponent<LineRenderer>();
        Line.SetVertexCount(0);
        LineH.SetVertexCount(0);
    }
    void CollisonGameObject()
    {
        for (int j = 0; j < LinePointNumMax; j++)
        {
            for (int i = 0; i < LinePointMax; i++)
            {
                // Only points whose life still equals BladeTime are checked, which means they have
                // not been aged yet. It casts with the same fixed mask as addPointArray.
                if (PointLife[j,i] == BladeTime)
                {
                    int layerMask = 256;
                    RaycastHit h;
                    Ray ray = Camera.main.ScreenPointToRay(PointArray[j,i]);
                    if (Physics.Raycast(ray, out h, 1000, layerMask))
                    {
                        Item item = h.collider.GetComponent<Item>();
                        item.RunBreak();
                    }
                }
            }
        }
    }
    void initLineRander()
    {
        // Creates two renderer objects per row, skipping any name that already exists. A missing
        // BladeMaterial_H leaves LineH with default material and colours.
        for (int j = 0; j < LinePointNumMax; j++)
        {

            if (GameObject.Find("LineRander_" + j) == null)
            {
                GameObject obj = new GameObject("LineRander_" + j);
                LineRenderer Line = obj.AddComponent<LineRenderer>();//画横线
                Color R1 = new Color(249.0f / 255.0f, 142.0f / 255.0f, 5.0f / 255.0f, 255.0f / 255.0f);
                Color R2 = new Color(227.0f / 255.0f, 11.0f / 255.0f, 24.0f / 255.0f, 255.0f / 255.0f);
                Line.SetColors(R1, R2);
                if (BladeMaterial != null)
                {
                    Line.material = BladeMaterial;
                }
            }
            if (GameObject.Find("LineRanderH_" + j) == null)
            {
                GameObject objH = new GameObject("LineRanderH_" + j);
                LineRenderer LineH = objH.AddComponent<LineRenderer>();//画竖线

                if (BladeMaterial_H != null)
                {
                    LineH.material = BladeMaterial_H;
                    Color R2 = new Color(227.0f / 255.0f, 11.0f / 255.0f, 24.0f / 255.0f, 255.0f / 255.0f);
                    LineH.SetColors(R2, R2);
                }
            }
        }
    }
}

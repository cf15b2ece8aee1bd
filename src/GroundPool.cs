using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Ground pool class.
/// </summary>
public class GroundPool
{
    /// <summary>
    /// The m_ ground pool.
    /// </summary>
    List<Ground> m_GroundPool;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="GroundPool"/> class.
    /// </summary>
    /// <param name="_capacity">容器大小.</param>
    public GroundPool(int _capacity)
    {
        // Capacity limits only Add; a list given to the other constructor may already be larger.
        Capacity = _capacity;
        m_GroundPool = new List<Ground>();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GroundPool"/> class.
    /// </summary>
    /// <param name="_grounds">Ground list.</param>
    /// <param name="_capacity">Capacity.</param>
    public GroundPool(List<Ground> _grounds, int _capacity)
    {
        m_GroundPool = _grounds;
        Capacity = _capacity;
    }

    /// <summary>
    /// 获取或设置容器大小
    /// </summary>
    /// <value>The capacity.</value>
    public int Capacity { get; private set; }
        
    /// <summary>
    /// 执行添加一个Ground对象
    /// </summary>
    /// <returns><c>true</c>, if add was oned, <c>false</c> otherwise.</returns>
    /// <param name="_ground">Ground.</param>
    public bool Add(Ground _ground)
    {
        // A full pool refuses the piece and leaves it to the caller.
        if (m_GroundPool.Count < Capacity)
        {
            _ground.Reset();
            m_GroundPool.Add(_ground);
            return true;
        }
        return false;
    }

    public Ground GetGroundByType(GroundType _type)
    {
        Ground _ground;
        try
        {
            // First throws when nothing matches, and that is turned into a null result.
            _ground = m_GroundPool.First(p => p.TypeOfGround == _type);
            m_GroundPool.Remove(_ground);           
        }
        catch (System.Exception)
        {
            _ground = null;
        }
        return _ground;
    }
}

namespace iikoCoffeHouseIntegration
{
    /// <summary>Order of menu groups and items, or of employees, departments and roles, in exported files.</summary>
    public enum MenuSortMode
    {
        /// <summary>As stored.</summary>
        NONE,
        /// <summary>By group (parent group, or department), then by name.</summary>
        DEFAULT,
        NAME,
        ID
    }

    /// <summary>Order of the orders of a cash session in exported sales files.</summary>
    public enum SaleSortMode
    {
        /// <summary>As stored.</summary>
        NONE,
        NUMBER,
        TIME_OPEN,
        TIME_CLOSE
    }
}

namespace ValvoNia.Base.Xls
{
    public delegate void XlsCellValueChangedEventHandler(object sender, XlsCellValueChangedEventArgs e);
}

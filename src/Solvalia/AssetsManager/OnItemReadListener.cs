// строка прочитанного списка
public delegate void OnItemReadListener(string AItem);

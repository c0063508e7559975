// Окно диалога: загрузка частичных представлений, отправка их форм, выполнение их скриптов
function showIn(el, html) {
    el.innerHTML = html;
    el.querySelectorAll('script').forEach(function (s) {
        var n = document.createElement('script');
        n.text = s.text;
        s.replaceWith(n);
    });
}
function showDialog(html) {
    var d = document.getElementById('dialog');
    d.style.display = 'block';
    showIn(d, html);
}
function closeDialog() {
    var d = document.getElementById('dialog');
    d.style.display = 'none';
    d.innerHTML = '';
}
// GET url в окно диалога
function openDialog(url) {
    fetch(url).then(function (r) { return r.text(); }).then(showDialog);
    return false;
}
// POST формы в окно диалога (ответ: та же форма с ошибками или сообщение Dialog)
function postDialog(form) {
    fetch(form.action, { method: 'POST', body: new FormData(form) }).then(function (r) { return r.text(); }).then(showDialog);
    return false;
}
// POST url с токеном страницы в окно диалога (удаление)
function postDialogUrl(url) {
    var t = document.querySelector('input[name="__RequestVerificationToken"]');
    fetch(url, { method: 'POST', body: new URLSearchParams({ __RequestVerificationToken: t.value }) }).then(function (r) { return r.text(); }).then(showDialog);
    return false;
}
// GET url (или POST формы, или POST данных) в элемент страницы
function loadInto(id, url, data) {
    var opt = {};
    if (data instanceof HTMLFormElement) opt = { method: 'POST', body: new FormData(data) };
    else if (data) opt = { method: 'POST', body: new URLSearchParams(data) };
    fetch(url, opt).then(function (r) { return r.text(); }).then(function (h) { showIn(document.getElementById(id), h); });
    return false;
}
